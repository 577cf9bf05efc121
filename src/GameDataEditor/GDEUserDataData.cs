/*
 * Holds the player's record: current level, coins, current car and current scene, saved per field
 * under "<key>_<field>" whenever a setter changes a value. Program.Show prints its money and
 * BuildGameScene reads its level. LoadFromDict takes dictionary defaults, then saved values
 * override them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	[Serializable]
	public class GDEUserDataData : IGDEData
	{
		public GDEUserDataData ()
		{
			_key = string.Empty;
		}

		public GDEUserDataData (string key)
		{
			_key = key;
		}

#region Keys (auto-generated)
		private static string nowlevelKey = "nowlevel";
		private static string moneyKey = "money";
		private static string nowcarKey = "nowcar";
		private static string nowSceneKey = "nowScene";
#endregion //Keys (auto-generated)

#region Properties (auto-generated)
		[SerializeField] private int _nowlevel;
		public int nowlevel
		{
			get { return _nowlevel; }
			set
			{
				if(_nowlevel != value) 
				{
					_nowlevel = value;
					GDEDataManager.SetInt(_key + "_" + nowlevelKey, _nowlevel);
				}
			}
		}
		/// <summary>
		/// Only a changed total is saved, so adding zero coins writes nothing.
		/// </summary>
		[SerializeField] private int _money;
		public int money
		{
			get { return _money; }
			set
			{
				if(_money != value) 
				{
					_money = value;
					GDEDataManager.SetInt(_key + "_" + moneyKey, _money);
				}
			}
		}
		[SerializeField] private string _nowcar;
		public string nowcar
		{
			get { return _nowcar; }
			set
			{
				if(_nowcar != value) 
				{
					_nowcar = value;
					GDEDataManager.SetString(_key + "_" + nowcarKey, _nowcar);
				}
			}
		}
		[SerializeField] private string _nowScene;
		public string nowScene
		{
			get { return _nowScene; }
			set
			{
				if(_nowScene != value) 
				{
					_nowScene = value;
					GDEDataManager.SetString(_key + "_" + nowSceneKey, _nowScene);
				}
			}
		}
#endregion //Properties (auto-generated)
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
		
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
		
#region Load Dict (auto-generated)
			dict.TryGetInt(nowlevelKey, out _nowlevel);
			dict.TryGetInt(moneyKey, out _money);
			dict.TryGetString(nowcarKey, out _nowcar);
			dict.TryGetString(nowSceneKey, out _nowScene);
			LoadFromSavedData(dataKey);
#endregion //Load Dict (auto-generated)
		}

		/// <summary>
		/// Each field keeps its current value when nothing is saved under its key.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

#region Load Saved (auto-generated)
			_nowlevel = GDEDataManager.GetInt(_key + "_" + nowlevelKey, _nowlevel);
			_money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
			_nowcar = GDEDataManager.GetString(_key + "_" + nowcarKey, _nowcar);
			_nowScene = GDEDataManager.GetString(_key + "_" + nowSceneKey, _nowScene);
#endregion //Load Saved (auto-generated)
		}
	}
}
