/*
 * Holds one car's data record, which is found by its key. Each setter writes a changed value to
 * GDEDataManager under "<key>_<field>", so with the key Bus the money is saved as "Bus_money".
 * Assigning the same value again writes nothing. LoadFromDict first reads the default values from
 * a dictionary and then lets LoadFromSavedData overwrite them with any saved values. The three
 * item lists are plain fields: they are read only from the dictionary and are neither saved nor
 * reloaded from saved data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	[Serializable]
	public class GDECarData : IGDEData
	{
		/// <summary>
		/// A record made this way has an empty key until a Load method sets one.
		/// </summary>
		public GDECarData ()
		{
			_key = string.Empty;
		}

		public GDECarData (string key)
		{
			_key = key;
		}

#region Keys (auto-generated)
		/// <summary>
		/// These are the field names used both as dictionary keys and as suffixes of the saved
		/// keys.
		/// </summary>
		private static string isunlcokKey = "isunlcok";
		private static string nowLevelKey = "nowLevel";
		private static string upDateMoneyKey = "upDateMoney";
		private static string moneyKey = "money";
		private static string handlKey = "handl";
		private static string handlAddKey = "handlAdd";
		private static string speedKey = "speed";
		private static string speedAddKey = "speedAdd";
		private static string buycarneedrealmoneyKey = "buycarneedrealmoney";
		private static string fullUpdatekeyKey = "fullUpdatekey";
		private static string buycarkeykeyKey = "buycarkeykey";
		private static string toshowKey = "toshow";
		private static string nowpaintKey = "nowpaint";
		private static string nowwheelKey = "nowwheel";
		private static string paint_listKey = "paint_list";
		private static string wheel_listKey = "wheel_list";
		private static string borad_listKey = "borad_list";
#endregion //Keys (auto-generated)

#region Properties (auto-generated)
		[SerializeField] private bool _isunlcok;
		public bool isunlcok
		{
			get { return _isunlcok; }
			set
			{
				// The check skips the save call when the value is unchanged.
				if(_isunlcok != value) 
				{
					_isunlcok = value;
					GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlcok);
				}
			}
		}
		[SerializeField] private int _nowLevel;
		public int nowLevel
		{
			get { return _nowLevel; }
			set
			{
				if(_nowLevel != value) 
				{
					_nowLevel = value;
					GDEDataManager.SetInt(_key + "_" + nowLevelKey, _nowLevel);
				}
			}
		}
		[SerializeField] private int _upDateMoney;
		public int upDateMoney
		{
			get { return _upDateMoney; }
			set
			{
				if(_upDateMoney != value) 
				{
					_upDateMoney = value;
					GDEDataManager.SetInt(_key + "_" + upDateMoneyKey, _upDateMoney);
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
		/// Float fields are compared exactly, so any change, however small, is saved.
		/// </summary>
		[SerializeField] private float _handl;
		public float handl
		{
			get { return _handl; }
			set
			{
				if(_handl != value) 
				{
					_handl = value;
					GDEDataManager.SetFloat(_key + "_" + handlKey, _handl);
				}
			}
		}
		[SerializeField] private float _handlAdd;
		public float handlAdd
		{
			get { return _handlAdd; }
			set
			{
				if(_handlAdd != value) 
				{
					_handlAdd = value;
					GDEDataManager.SetFloat(_key + "_" + handlAddKey, _handlAdd);
				}
			}
		}
		[SerializeField] private float _speed;
		public float speed
		{
			get { return _speed; }
			set
			{
				if(_speed != value) 
				{
					_speed = value;
					GDEDataManager.SetFloat(_key + "_" + speedKey, _speed);
				}
			}
		}
		[SerializeField] private float _speedAdd;
		public float speedAdd
		{
			get { return _speedAdd; }
			set
			{
				if(_speedAdd != value) 
				{
					_speedAdd = value;
					GDEDataManager.SetFloat(_key + "_" + speedAddKey, _speedAdd);
				}
			}
		}
		[SerializeField] private string _buycarneedrealmoney;
		public string buycarneedrealmoney
		{
			get { return _buycarneedrealmoney; }
			set
			{
				if(_buycarneedrealmoney != value) 
				{
					_buycarneedrealmoney = value;
					GDEDataManager.SetString(_key + "_" + buycarneedrealmoneyKey, _buycarneedrealmoney);
				}
			}
		}
		[SerializeField] private string _fullUpdatekey;
		public string fullUpdatekey
		{
			get { return _fullUpdatekey; }
			set
			{
				if(_fullUpdatekey != value) 
				{
					_fullUpdatekey = value;
					GDEDataManager.SetString(_key + "_" + fullUpdatekeyKey, _fullUpdatekey);
				}
			}
		}
		[SerializeField] private string _buycarkeykey;
		public string buycarkeykey
		{
			get { return _buycarkeykey; }
			set
			{
				if(_buycarkeykey != value) 
				{
					_buycarkeykey = value;
					GDEDataManager.SetString(_key + "_" + buycarkeykeyKey, _buycarkeykey);
				}
			}
		}
		[SerializeField] private string _toshow;
		public string toshow
		{
			get { return _toshow; }
			set
			{
				if(_toshow != value) 
				{
					_toshow = value;
					GDEDataManager.SetString(_key + "_" + toshowKey, _toshow);
				}
			}
		}
		/// <summary>
		/// The current paint and wheel are saved as references to item records through SetCustom.
		/// </summary>
		[SerializeField] private GDEItemData _nowpaint;
		public GDEItemData nowpaint
		{
			get { return _nowpaint; }
			set
			{
				if(_nowpaint != value) 
				{
					_nowpaint = value;
					GDEDataManager.SetCustom(_key + "_" + nowpaintKey, _nowpaint);
				}
			}
		}
		[SerializeField] private GDEItemData _nowwheel;
		public GDEItemData nowwheel
		{
			get { return _nowwheel; }
			set
			{
				if(_nowwheel != value) 
				{
					_nowwheel = value;
					GDEDataManager.SetCustom(_key + "_" + nowwheelKey, _nowwheel);
				}
			}
		}
		/// <summary>
		/// Setting or changing these lists saves nothing; only LoadFromDict fills them.
		/// </summary>
		public List<GDEItemData> paint_list;
		public List<GDEItemData> wheel_list;
		public List<GDEItemData> borad_list;
#endregion //Properties (auto-generated)
		/// <summary>
		/// Both paths end in LoadFromSavedData, so a saved value always beats the dictionary value
		/// for the same field.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
		
			// A null dictionary keeps the current field values as defaults and only applies saved
			// data.
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
		
#region Load Dict (auto-generated)
			// The TryGet calls write straight into the backing fields, which skips the setters and
			// therefore the saves.
			dict.TryGetBool(isunlcokKey, out _isunlcok);
			dict.TryGetInt(nowLevelKey, out _nowLevel);
			dict.TryGetInt(upDateMoneyKey, out _upDateMoney);
			dict.TryGetInt(moneyKey, out _money);
			dict.TryGetFloat(handlKey, out _handl);
			dict.TryGetFloat(handlAddKey, out _handlAdd);
			dict.TryGetFloat(speedKey, out _speed);
			dict.TryGetFloat(speedAddKey, out _speedAdd);
			dict.TryGetString(buycarneedrealmoneyKey, out _buycarneedrealmoney);
			dict.TryGetString(fullUpdatekeyKey, out _fullUpdatekey);
			dict.TryGetString(buycarkeykeyKey, out _buycarkeykey);
			dict.TryGetString(toshowKey, out _toshow);
			dict.TryGetCustom(nowpaintKey, out _nowpaint);
			dict.TryGetCustom(nowwheelKey, out _nowwheel);
			dict.TryGetCustomList(paint_listKey, out paint_list);
			dict.TryGetCustomList(wheel_listKey, out wheel_list);
			dict.TryGetCustomList(borad_listKey, out borad_list);
			LoadFromSavedData(dataKey);
#endregion //Load Dict (auto-generated)
		}

		/// <summary>
		/// Each current field value is passed as the default, so a field with nothing saved keeps
		/// what it had.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

#region Load Saved (auto-generated)
			_isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
			_nowLevel = GDEDataManager.GetInt(_key + "_" + nowLevelKey, _nowLevel);
			_upDateMoney = GDEDataManager.GetInt(_key + "_" + upDateMoneyKey, _upDateMoney);
			_money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
			_handl = GDEDataManager.GetFloat(_key + "_" + handlKey, _handl);
			_handlAdd = GDEDataManager.GetFloat(_key + "_" + handlAddKey, _handlAdd);
			_speed = GDEDataManager.GetFloat(_key + "_" + speedKey, _speed);
			_speedAdd = GDEDataManager.GetFloat(_key + "_" + speedAddKey, _speedAdd);
			_buycarneedrealmoney = GDEDataManager.GetString(_key + "_" + buycarneedrealmoneyKey, _buycarneedrealmoney);
			_fullUpdatekey = GDEDataManager.GetString(_key + "_" + fullUpdatekeyKey, _fullUpdatekey);
			_buycarkeykey = GDEDataManager.GetString(_key + "_" + buycarkeykeyKey, _buycarkeykey);
			_toshow = GDEDataManager.GetString(_key + "_" + toshowKey, _toshow);
			_nowpaint = GDEDataManager.GetCustom(_key + "_" + nowpaintKey, _nowpaint);
			_nowwheel = GDEDataManager.GetCustom(_key + "_" + nowwheelKey, _nowwheel);
#endregion //Load Saved (auto-generated)
		}
	}
}
