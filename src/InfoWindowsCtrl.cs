using UnityEngine;
using UnityEngine.UI;

// The Yes/No dialog of the Garage.
public class InfoWindowsCtrl : MonoBehaviour {
	public GameObject window;
	public Text message;
	static InfoWindowsCtrl instance;
	GameObject target;
	string yesMethod;

	void Awake () {
		instance = this;
	}

	public static void AddInfo (GameObject target, string message, string yesMethod) {
		instance.target = target;
		instance.yesMethod = yesMethod;
		instance.message.text = message;
		instance.window.SetActive (true);
	}

	public void OnYes () {
		GameObject obj = target;
		string method = yesMethod;
		ClearInfo ();
		// The reply may open the next dialog, so it runs after this one is closed.
		obj.SendMessage (method);
	}

	public void OnNo () {
		ClearInfo ();
	}

	public static void ClearInfo () {
		instance.target = null;
		instance.yesMethod = null;
		instance.window.SetActive (false);
	}
}
