/*
 * Holds one shop item's record: its unlock flag, price, paint colour, icon name and skin texture
 * name, keyed by _key. Setters save changed values to GDEDataManager under "<key>_<field>".
 * LoadFromDict reads dictionary defaults and then applies saved values on top.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	[Serializable]
	public class GDEItemData : IGDEData
	{
		public GDEItemData ()
		{
			_key = string.Empty;
		}

		public GDEItemData (string key)
		{
			_key = key;
		}

#region Keys (auto-generated)
		private static string isunlcokKey = "isunlcok";
		private static string moneyKey = "money";
		private static string paintcolorKey = "paintcolor";
		private static string iconKey = "icon";
		private static string resouceKey = "resouce";
#endregion //Keys (auto-generated)

#region Properties (auto-generated)
		[SerializeField] private bool _isunlcok;
		public bool isunlcok
		{
			get { return _isunlcok; }
			set
			{
				if(_isunlcok != value) 
				{
					_isunlcok = value;
					GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlcok);
				}
			}
		}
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
		/// <summary>
		/// Color is a struct, so the setter compares values with Equals instead of !=.
		/// </summary>
		[SerializeField] private Color _paintcolor;
		public Color paintcolor
		{
			get { return _paintcolor; }
			set
			{
				if(!_paintcolor.Equals(value)) 
				{
					_paintcolor = value;
					GDEDataManager.SetColor(_key + "_" + paintcolorKey, _paintcolor);
				}
			}
		}
		[SerializeField] private string _icon;
		public string icon
		{
			get { return _icon; }
			set
			{
				if(_icon != value) 
				{
					_icon = value;
					GDEDataManager.SetString(_key + "_" + iconKey, _icon);
				}
			}
		}
		[SerializeField] private string _resouce;
		public string resouce
		{
			get { return _resouce; }
			set
			{
				if(_resouce != value) 
				{
					_resouce = value;
					GDEDataManager.SetString(_key + "_" + resouceKey, _resouce);
				}
			}
		}
#endregion //Properties (auto-generated)
		/// <summary>
		/// Saved values overwrite the dictionary's. A null dictionary keeps the current fields as
		/// defaults.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
		
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
		
#region Load Dict (auto-generated)
			dict.TryGetBool(isunlcokKey, out _isunlcok);
			dict.TryGetInt(moneyKey, out _money);
			dict.TryGetColor(paintcolorKey, out _paintcolor);
			dict.TryGetString(iconKey, out _icon);
			dict.TryGetString(resouceKey, out _resouce);
			LoadFromSavedData(dataKey);
#endregion //Load Dict (auto-generated)
		}

		/// <summary>
		/// The current values act as defaults for fields with nothing saved.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

#region Load Saved (auto-generated)
			_isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
			_money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
			_paintcolor = GDEDataManager.GetColor(_key + "_" + paintcolorKey, _paintcolor);
			_icon = GDEDataManager.GetString(_key + "_" + iconKey, _icon);
			_resouce = GDEDataManager.GetString(_key + "_" + resouceKey, _resouce);
#endregion //Load Saved (auto-generated)
		}
	}
}
