using System;
using UnityEngine;

// The daily panel; Garage opens it when today's bonus is not taken.
public class DailyBonusCtrl : MonoBehaviour {
	const string key = "DailyBonusDate";
	public int coins = 100;

	static string Today () {
		return DateTime.Now.ToString ("yyyy-MM-dd");
	}

	public static bool IsGot () {
		return PlayerPrefs.GetString (key, "") == Today ();
	}

	public void OnGet () {
		Main.Sington ().GetUserData ().money += coins;
		PlayerPrefs.SetString (key, Today ());
		gameObject.SetActive (false);
	}
}
