/*
 * Clones the template n times as active siblings under its parent and returns them in order; n of
 * 0 or less gives an empty list.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelListMaker : MonoBehaviour {
	public GameObject template; // inactive icon, cloned once per level

	public List<GameObject> MakeList (int n) {
		List<GameObject> list = new List<GameObject> ();
		for (int i = 0; i < n; i++) {
			GameObject obj = Instantiate (template);
			obj.transform.SetParent (template.transform.parent, false);
			obj.SetActive (true);
			list.Add (obj);
		}
		return list;
	}
}
