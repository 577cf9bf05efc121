/*
 * Shows the body and plays the "DAN" animation, then seven seconds later hides the "Door" tween,
 * plays its sound, posts "BusPeopleGoInOver" and hides the body a second after.
 */
using UnityEngine;

public class DanJiaCtrl : MonoBehaviour {
	public GameObject body;

	// Use this for initialization
	public void Start () {
		body.SetActive (false);
		
	}
	
	public void PlayDan () {
		body.SetActive (true);
		GetComponent<Animator> ().Play ("DAN");
		// Invoke finds Over by its name string, so renaming Over stops this call without a compile
		// error.
		Invoke ("Over",7f);
	}

	void Over(){
		UITween.HideTween ("Door");
		MasterAudio.PlaySound ("Door");
		NotificationCenter.DefaultCenter.PostNotification (this, "BusPeopleGoInOver");
		Invoke ("CloseBody",1f);
	}

	void CloseBody(){
		body.SetActive (false);
	}
}
