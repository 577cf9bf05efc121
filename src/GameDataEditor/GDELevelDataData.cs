/*
 * Wraps one level record of the game data in typed properties that write through to
 * GDEDataManager. Each value lives in a serialized private field. Its setter stores a changed
 * value under a composite key built from the record key, an underscore and the field's name key.
 * Loading runs in two layers: LoadFromDict fills the fields from a dictionary, and then
 * LoadFromSavedData asks the manager for each composite key, passing the current field value
 * along. The Reset methods ask the manager to restore defaults and then reread the affected fields
 * from the record dictionary it hands back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// [Serializable] together with the [SerializeField] attributes below lets Unity serialize the
	/// private backing fields. The public properties themselves are not serialized.
	/// </summary>
	[Serializable]
	public class GDELevelDataData : IGDEData
	{
		/// <summary>
		/// With no key, _key is empty, so every composite key starts with a bare underscore, for
		/// example "_hp", until a load method supplies a real key.
		/// </summary>
		public GDELevelDataData ()
		{
			_key = string.Empty;
		}

		/// <summary>
		/// The key given here goes in front of every stored value; with "level3", the hp setter
		/// writes to "level3_hp". The fields keep their type defaults until a load method runs.
		/// </summary>
		public GDELevelDataData (string key)
		{
			_key = key;
		}

#region Keys (auto-generated)
		/// <summary>
		/// These are the name keys used both as dictionary entries in LoadFromDict and as
		/// composite-key suffixes. Spellings such as isunlcok and itemBounsRatio are the key text
		/// itself and must match the data exactly as written.
		/// </summary>
		private static string isunlcokKey = "isunlcok";
		private static string unlockMoneyKey = "unlockMoney";
		private static string hpKey = "hp";
		private static string nowStarsKey = "nowStars";
		private static string moneyKey = "money";
		private static string itemBounsRatioKey = "itemBounsRatio";
		private static string TimeKey = "Time";
		private static string g3stKey = "g3st";
		private static string g2stKey = "g2st";
		private static string g1stKey = "g1st";
		private static string bestKey = "best";
		private static string startFreightTimeKey = "startFreightTime";
		private static string showNameKey = "showName";
		private static string belongsceneKey = "belongscene";
		private static string criminalCountKey = "criminalCount";
#endregion //Keys (auto-generated)

#region Properties (auto-generated)
		/// <summary>
		/// Assigning an equal value skips the write to GDEDataManager, so setting a property to
		/// what it already holds stores nothing. Both load methods assign the backing fields
		/// directly, bypassing this check and the write.
		/// </summary>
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
		[SerializeField] private int _unlockMoney;
		public int unlockMoney
		{
			get { return _unlockMoney; }
			set
			{
				if(_unlockMoney != value) 
				{
					_unlockMoney = value;
					GDEDataManager.SetInt(_key + "_" + unlockMoneyKey, _unlockMoney);
				}
			}
		}
		[SerializeField] private int _hp;
		public int hp
		{
			get { return _hp; }
			set
			{
				if(_hp != value) 
				{
					_hp = value;
					GDEDataManager.SetInt(_key + "_" + hpKey, _hp);
				}
			}
		}
		[SerializeField] private int _nowStars;
		public int nowStars
		{
			get { return _nowStars; }
			set
			{
				if(_nowStars != value) 
				{
					_nowStars = value;
					GDEDataManager.SetInt(_key + "_" + nowStarsKey, _nowStars);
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
		[SerializeField] private int _itemBounsRatio;
		public int itemBounsRatio
		{
			get { return _itemBounsRatio; }
			set
			{
				if(_itemBounsRatio != value) 
				{
					_itemBounsRatio = value;
					GDEDataManager.SetInt(_key + "_" + itemBounsRatioKey, _itemBounsRatio);
				}
			}
		}
		/// <summary>
		/// Float properties compare with exact inequality, so any difference, however small, causes
		/// a write. NaN never equals itself, so assigning NaN writes every time.
		/// </summary>
		[SerializeField] private float _Time;
		public float Time
		{
			get { return _Time; }
			set
			{
				if(_Time != value) 
				{
					_Time = value;
					GDEDataManager.SetFloat(_key + "_" + TimeKey, _Time);
				}
			}
		}
		[SerializeField] private float _g3st;
		public float g3st
		{
			get { return _g3st; }
			set
			{
				if(_g3st != value) 
				{
					_g3st = value;
					GDEDataManager.SetFloat(_key + "_" + g3stKey, _g3st);
				}
			}
		}
		[SerializeField] private float _g2st;
		public float g2st
		{
			get { return _g2st; }
			set
			{
				if(_g2st != value) 
				{
					_g2st = value;
					GDEDataManager.SetFloat(_key + "_" + g2stKey, _g2st);
				}
			}
		}
		[SerializeField] private float _g1st;
		public float g1st
		{
			get { return _g1st; }
			set
			{
				if(_g1st != value) 
				{
					_g1st = value;
					GDEDataManager.SetFloat(_key + "_" + g1stKey, _g1st);
				}
			}
		}
		[SerializeField] private float _best;
		public float best
		{
			get { return _best; }
			set
			{
				if(_best != value) 
				{
					_best = value;
					GDEDataManager.SetFloat(_key + "_" + bestKey, _best);
				}
			}
		}
		[SerializeField] private float _startFreightTime;
		public float startFreightTime
		{
			get { return _startFreightTime; }
			set
			{
				if(_startFreightTime != value) 
				{
					_startFreightTime = value;
					GDEDataManager.SetFloat(_key + "_" + startFreightTimeKey, _startFreightTime);
				}
			}
		}
		/// <summary>
		/// String inequality compares contents, so an equal string held in a different instance
		/// causes no write. Changing between null and empty does cause a write.
		/// </summary>
		[SerializeField] private string _showName;
		public string showName
		{
			get { return _showName; }
			set
			{
				if(_showName != value) 
				{
					_showName = value;
					GDEDataManager.SetString(_key + "_" + showNameKey, _showName);
				}
			}
		}
		[SerializeField] private string _belongscene;
		public string belongscene
		{
			get { return _belongscene; }
			set
			{
				if(_belongscene != value) 
				{
					_belongscene = value;
					GDEDataManager.SetString(_key + "_" + belongsceneKey, _belongscene);
				}
			}
		}
		/// <summary>
		/// criminalCount is a plain public list with no setter logic, so adding to it or changing
		/// it writes nothing. Set_criminalCount must be called afterwards to store the whole list
		/// under its composite key.
		/// </summary>
		public List<int> criminalCount;
		public void Set_criminalCount()
		{
			GDEDataManager.SetIntList(_key + "_" + criminalCountKey, criminalCount);
		}
#endregion //Properties (auto-generated)
		/// <summary>
		/// Overrides the base load. It records dataKey as the key for all later reads and writes,
		/// then either goes straight to saved data or takes values from the dictionary first.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
		
			// With a null dictionary the dictionary step is skipped, and the fields receive only
			// what LoadFromSavedData assigns.
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
		
#region Load Dict (auto-generated)
			// Each TryGet call writes through an out argument, so C# requires it to assign the
			// field. It does so directly, without the setters, so nothing is written back to the
			// manager during loading.
			dict.TryGetBool(isunlcokKey, out _isunlcok);
			dict.TryGetInt(unlockMoneyKey, out _unlockMoney);
			dict.TryGetInt(hpKey, out _hp);
			dict.TryGetInt(nowStarsKey, out _nowStars);
			dict.TryGetInt(moneyKey, out _money);
			dict.TryGetInt(itemBounsRatioKey, out _itemBounsRatio);
			dict.TryGetFloat(TimeKey, out _Time);
			dict.TryGetFloat(g3stKey, out _g3st);
			dict.TryGetFloat(g2stKey, out _g2st);
			dict.TryGetFloat(g1stKey, out _g1st);
			dict.TryGetFloat(bestKey, out _best);
			dict.TryGetFloat(startFreightTimeKey, out _startFreightTime);
			dict.TryGetString(showNameKey, out _showName);
			dict.TryGetString(belongsceneKey, out _belongscene);
			dict.TryGetIntList(criminalCountKey, out criminalCount);
			// Saved data is read after the dictionary, so the manager's result for each composite
			// key is what the field ends up holding. Swapping these two steps would let the
			// dictionary value replace it.
			LoadFromSavedData(dataKey);
#endregion //Load Dict (auto-generated)
		}

		/// <summary>
		/// Reads each value from the manager by composite key, passing the field's current value as
		/// the second argument; the current criminalCount list is passed the same way. Each result
		/// replaces its field directly, again without any setter write.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

#region Load Saved (auto-generated)
			_isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
			_unlockMoney = GDEDataManager.GetInt(_key + "_" + unlockMoneyKey, _unlockMoney);
			_hp = GDEDataManager.GetInt(_key + "_" + hpKey, _hp);
			_nowStars = GDEDataManager.GetInt(_key + "_" + nowStarsKey, _nowStars);
			_money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
			_itemBounsRatio = GDEDataManager.GetInt(_key + "_" + itemBounsRatioKey, _itemBounsRatio);
			_Time = GDEDataManager.GetFloat(_key + "_" + TimeKey, _Time);
			_g3st = GDEDataManager.GetFloat(_key + "_" + g3stKey, _g3st);
			_g2st = GDEDataManager.GetFloat(_key + "_" + g2stKey, _g2st);
			_g1st = GDEDataManager.GetFloat(_key + "_" + g1stKey, _g1st);
			_best = GDEDataManager.GetFloat(_key + "_" + bestKey, _best);
			_startFreightTime = GDEDataManager.GetFloat(_key + "_" + startFreightTimeKey, _startFreightTime);
			_showName = GDEDataManager.GetString(_key + "_" + showNameKey, _showName);
			_belongscene = GDEDataManager.GetString(_key + "_" + belongsceneKey, _belongscene);
			criminalCount = GDEDataManager.GetIntList(_key + "_" + criminalCountKey, criminalCount);
#endregion //Load Saved (auto-generated)
		}

#region ResetToDefault (auto-generated)
		/// <summary>
		/// Each Reset_ method asks the manager to reset one name key under this record, then
		/// fetches the record dictionary and rereads only that field from it. It uses _key as set
		/// by a constructor or load, so on an unloaded instance it targets the empty key.
		/// </summary>
		public void Reset_isunlcok()
		{
			GDEDataManager.ResetToDefault(_key, isunlcokKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetBool(isunlcokKey, out _isunlcok);
		}
		public void Reset_unlockMoney()
		{
			GDEDataManager.ResetToDefault(_key, unlockMoneyKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(unlockMoneyKey, out _unlockMoney);
		}
		public void Reset_hp()
		{
			GDEDataManager.ResetToDefault(_key, hpKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(hpKey, out _hp);
		}
		public void Reset_nowStars()
		{
			GDEDataManager.ResetToDefault(_key, nowStarsKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(nowStarsKey, out _nowStars);
		}
		public void Reset_money()
		{
			GDEDataManager.ResetToDefault(_key, moneyKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(moneyKey, out _money);
		}
		public void Reset_itemBounsRatio()
		{
			GDEDataManager.ResetToDefault(_key, itemBounsRatioKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(itemBounsRatioKey, out _itemBounsRatio);
		}
		public void Reset_Time()
		{
			GDEDataManager.ResetToDefault(_key, TimeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(TimeKey, out _Time);
		}
		public void Reset_g3st()
		{
			GDEDataManager.ResetToDefault(_key, g3stKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(g3stKey, out _g3st);
		}
		public void Reset_g2st()
		{
			GDEDataManager.ResetToDefault(_key, g2stKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(g2stKey, out _g2st);
		}
		public void Reset_g1st()
		{
			GDEDataManager.ResetToDefault(_key, g1stKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(g1stKey, out _g1st);
		}
		public void Reset_best()
		{
			GDEDataManager.ResetToDefault(_key, bestKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(bestKey, out _best);
		}
		public void Reset_startFreightTime()
		{
			GDEDataManager.ResetToDefault(_key, startFreightTimeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(startFreightTimeKey, out _startFreightTime);
		}
		public void Reset_showName()
		{
			GDEDataManager.ResetToDefault(_key, showNameKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(showNameKey, out _showName);
		}
		public void Reset_belongscene()
		{
			GDEDataManager.ResetToDefault(_key, belongsceneKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(belongsceneKey, out _belongscene);
		}
		/// <summary>
		/// Like the other single-field resets, this one reads from the dictionary only and does not
		/// call LoadFromSavedData, unlike ResetAll.
		/// </summary>
		public void Reset_criminalCount()
		{
			GDEDataManager.ResetToDefault(_key, criminalCountKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetIntList(criminalCountKey, out criminalCount);
		}
#endregion //ResetToDefault (auto-generated)
		/// <summary>
		/// Resets all fifteen name keys, in an order that differs from their declaration order but
		/// covers each one, then reloads the whole record through LoadFromDict. That reload ends in
		/// LoadFromSavedData, so the fields finish with what the manager's Get calls return, not
		/// just the dictionary values.
		/// </summary>
		public void ResetAll()
		{
#region Reset All (auto-generated)
			GDEDataManager.ResetToDefault(_key, isunlcokKey);
			GDEDataManager.ResetToDefault(_key, showNameKey);
			GDEDataManager.ResetToDefault(_key, belongsceneKey);
			GDEDataManager.ResetToDefault(_key, unlockMoneyKey);
			GDEDataManager.ResetToDefault(_key, TimeKey);
			GDEDataManager.ResetToDefault(_key, g3stKey);
			GDEDataManager.ResetToDefault(_key, g2stKey);
			GDEDataManager.ResetToDefault(_key, g1stKey);
			GDEDataManager.ResetToDefault(_key, hpKey);
			GDEDataManager.ResetToDefault(_key, nowStarsKey);
			GDEDataManager.ResetToDefault(_key, moneyKey);
			GDEDataManager.ResetToDefault(_key, bestKey);
			GDEDataManager.ResetToDefault(_key, startFreightTimeKey);
			GDEDataManager.ResetToDefault(_key, itemBounsRatioKey);
			GDEDataManager.ResetToDefault(_key, criminalCountKey);
			// If Get yields a null dictionary, LoadFromDict takes its null branch and loads from
			// saved data alone.
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			LoadFromDict(_key, dict);
#endregion //Reset All (auto-generated)
		}
	}
}
