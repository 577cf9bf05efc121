/*
 * A level-select icon: SetLock or SetUnLock sets its look and whether clicks count; a click on an
 * unlocked icon makes its level the user's current one and loads the user's scene through Loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelIcon : MonoBehaviour {
	public int level;
	public int starCount;
	public Text levelText;
	public GameObject lockObj;
	public Image[] stars;
	bool isLock;

	public void SetLock () {
		isLock = true;
		lockObj.SetActive (true);
		levelText.gameObject.SetActive (false);
		ShowStars (0);
	}

	public void SetUnLock () {
		isLock = false;
		lockObj.SetActive (false);
		levelText.gameObject.SetActive (true);
		levelText.text = "" + level;
		ShowStars (starCount);
	}

	void ShowStars (int count) {
		// Shows the first count stars; 0 hides all.
		for (int i = 0; i < stars.Length; i++)
			stars[i].enabled = i < count;
	}

	public void OnClick () {
		if (isLock)
			return;
		Main.Sington ().GetUserData ().nowlevel = level;
		Loading.LoadScene (Main.Sington ().GetUserData ().nowScene, "Loading");
	}
}
