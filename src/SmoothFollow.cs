using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

// Keeps the camera behind and above its target, by the named setting in use.
public class SmoothFollow : MonoBehaviour {
	[Serializable]
	public class CameraSetting {
		public string name;
		public float distance;
		public float height;
	}

	public Transform target;
	public List<CameraSetting> cameraSettings = new List<CameraSetting> ();
	public string nowCamera;
	CameraSetting setting;

	public void ChangeCameraByName (string name) {
		CameraSetting found = cameraSettings.Find (s => s.name == name);
		if (found == null)
			return;
		setting = found;
		nowCamera = name;
	}

	// The cut happens once the fade-out has covered the screen.
	public void ChangeCameraByNameWithFade (string name, float fadeOut, float fadeIn) {
		DOVirtual.DelayedCall (fadeOut, () => ChangeCameraByName (name));
	}

	void LateUpdate () {
		if (target == null || setting == null)
			return;
		transform.position = target.position - target.forward * setting.distance + Vector3.up * setting.height;
		transform.rotation = Quaternion.LookRotation (target.position - transform.position);
	}
}
