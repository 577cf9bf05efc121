// Stands in for the rating prompt: prints and goes on at once.
using UnityEngine;

public class RatemeLevelHandler
{
	static RatemeLevelHandler instance;
	public static RatemeLevelHandler GetInstance()
	{
		return instance ?? (instance = new RatemeLevelHandler());
	}

	public void CompleteLevel(string level, System.Action done)
	{
		Debug.Log("[rateme] level " + level);
		done();
	}
}
