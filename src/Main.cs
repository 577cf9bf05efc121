using System.Collections.Generic;
using GameDataEditor;

// Entry point to the game data: loads it once and hands out the records the scripts read.
public class Main
{
	static Main instance;

	public static Main Sington()
	{
		if (instance == null)
		{
			instance = new Main();
			GDEDataManager.Init("gde_data");
		}
		return instance;
	}

	public Dictionary<string, object> GetGameDate()
	{
		return GDEDataManager.DataDictionary;
	}

	public List<string> GetKeysBySchema(string schema)
	{
		List<string> keys;
		GDEDataManager.GetAllDataKeysBySchema(schema, out keys);
		return keys;
	}

	public GDEUserDataData GetUserData()
	{
		GDEUserDataData data;
		GDEDataManager.DataDictionary.TryGetCustom(GDEItemKeys.UserData_UserData, out data);
		return data;
	}

	// Null when there is no such level.
	public GDELevelDataData GetNowLevelData(int n)
	{
		GDELevelDataData data;
		GDEDataManager.DataDictionary.TryGetCustom("level" + n, out data);
		return data;
	}
}
