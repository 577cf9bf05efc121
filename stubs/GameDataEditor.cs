// Stands in for the Game Data Editor runtime: loads the JSON data file and keeps saved values in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
	[Serializable]
	public abstract class IGDEData
	{
		protected string _key;
		public string Key { get { return _key; } }

		public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);
		public abstract void LoadFromSavedData(string dataKey);
	}

	public static class GDEDataManager
	{
		public static Dictionary<string, object> DataDictionary;

		public static void Init(string file)
		{
			DataDictionary = (Dictionary<string, object>)Convert(JsonDocument.Parse(Resources.Load<TextAsset>(file).text).RootElement);
		}

		// JSON values become bool, int, double, string, List<object> or Dictionary<string, object>.
		static object Convert(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
				case JsonValueKind.Number: return e.TryGetInt32(out int i) ? i : (object)e.GetDouble();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
			}
			return null;
		}

		public static bool Get(string key, out Dictionary<string, object> dict)
		{
			object o;
			DataDictionary.TryGetValue(key, out o);
			dict = o as Dictionary<string, object>;
			return dict != null;
		}

		public static bool GetAllDataKeysBySchema(string schema, out List<string> keys)
		{
			keys = DataDictionary.Where(p => (p.Value as Dictionary<string, object>)?.GetValueOrDefault("_gdeSchema") as string == schema).Select(p => p.Key).ToList();
			return keys.Count > 0;
		}

		public static void ResetToDefault(string key, string field)
		{
			PlayerPrefs.DeleteKey(key + "_" + field);
		}

		public static bool GetBool(string key, bool defaultValue)
		{
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : defaultValue;
		}
		public static void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}
		public static int GetInt(string key, int defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}
		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}
		public static float GetFloat(string key, float defaultValue)
		{
			return PlayerPrefs.GetFloat(key, defaultValue);
		}
		public static void SetFloat(string key, float value)
		{
			PlayerPrefs.SetFloat(key, value);
		}
		public static string GetString(string key, string defaultValue)
		{
			return PlayerPrefs.GetString(key, defaultValue);
		}
		public static void SetString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
		}

		// Lists and colours are saved as comma separated numbers.
		static List<float> GetNumbers(string key)
		{
			return PlayerPrefs.GetString(key).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToList();
		}
		static void SetNumbers(string key, IEnumerable<float> values)
		{
			PlayerPrefs.SetString(key, string.Join(",", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture))));
		}

		public static List<int> GetIntList(string key, List<int> defaultValue)
		{
			return PlayerPrefs.HasKey(key) ? GetNumbers(key).Select(v => (int)v).ToList() : defaultValue;
		}
		public static void SetIntList(string key, List<int> value)
		{
			SetNumbers(key, value.Select(v => (float)v));
		}
		public static Color GetColor(string key, Color defaultValue)
		{
			return PlayerPrefs.HasKey(key) ? ToColor(GetNumbers(key)) : defaultValue;
		}
		internal static Color ToColor(List<float> c)
		{
			return new Color(c[0], c[1], c[2], c[3]);
		}
		public static void SetColor(string key, Color value)
		{
			SetNumbers(key, new[] { value.r, value.g, value.b, value.a });
		}

		// A custom reference is saved as the key of the entry it points to.
		public static T GetCustom<T>(string key, T defaultValue) where T : IGDEData, new()
		{
			T value = defaultValue;
			if (PlayerPrefs.HasKey(key))
				DataDictionary.TryGetCustom(PlayerPrefs.GetString(key), out value);
			return value;
		}
		public static void SetCustom<T>(string key, T value) where T : IGDEData
		{
			PlayerPrefs.SetString(key, value.Key);
		}
	}

	public static class GDEDictionaryExtensions
	{
		static bool TryGet<T>(Dictionary<string, object> dict, string key, out T value, Func<object, T> convert)
		{
			object o;
			bool found = dict.TryGetValue(key, out o);
			value = found ? convert(o) : default(T);
			return found;
		}

		public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
		{
			return TryGet(dict, key, out value, System.Convert.ToBoolean);
		}
		public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
		{
			return TryGet(dict, key, out value, o => System.Convert.ToInt32(o));
		}
		public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
		{
			return TryGet(dict, key, out value, o => System.Convert.ToSingle(o));
		}
		public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
		{
			return TryGet(dict, key, out value, o => (string)o);
		}
		public static bool TryGetIntList(this Dictionary<string, object> dict, string key, out List<int> value)
		{
			return TryGet(dict, key, out value, o => ((List<object>)o).Select(v => System.Convert.ToInt32(v)).ToList());
		}
		// A colour is written as [r, g, b, a].
		public static bool TryGetColor(this Dictionary<string, object> dict, string key, out Color value)
		{
			return TryGet(dict, key, out value, o => GDEDataManager.ToColor(((List<object>)o).Select(v => System.Convert.ToSingle(v)).ToList()));
		}

		// The value is an entry itself (dict is DataDictionary) or the key of an entry of DataDictionary.
		public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : IGDEData, new()
		{
			value = default(T);
			object o;
			if (!dict.TryGetValue(key, out o))
				return false;
			Dictionary<string, object> entry = o as Dictionary<string, object>;
			if (entry == null && !GDEDataManager.Get(key = o as string, out entry))
				return false;
			value = new T();
			value.LoadFromDict(key, entry);
			return true;
		}
		// The value is a list of entry keys.
		public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> value) where T : IGDEData, new()
		{
			return TryGet(dict, key, out value, o => ((List<object>)o).Select(k =>
			{
				T item;
				GDEDataManager.DataDictionary.TryGetCustom((string)k, out item);
				return item;
			}).ToList());
		}
	}
}
