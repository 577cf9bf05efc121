using UnityEngine;
using System.Collections.Generic;

// Registers its object by name so panels can be shown or hidden from anywhere.
public class UITween : MonoBehaviour {
	static Dictionary<string, GameObject> tweens = new Dictionary<string, GameObject> ();
	// Set on panels that start hidden: they must be active to register, then hide themselves.
	public bool hideOnAwake;

	void Awake () {
		tweens[gameObject.name] = gameObject;
		if (hideOnAwake)
			gameObject.SetActive (false);
	}

	static void Set (string name, bool show) {
		GameObject obj;
		if (tweens.TryGetValue (name, out obj) && obj != null)
			obj.SetActive (show);
	}

	public static void ShowTween (string name) { Set (name, true); }
	public static void HideTween (string name) { Set (name, false); }
	public static void SetTweenHide (string name) { Set (name, false); }
	public static void SetTweenTarget (string name) { Set (name, true); }
}
