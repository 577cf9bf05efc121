/*
 * A serializable pose; LoadInfo sets it on a transform in world space.
 */
using System;
using UnityEngine;

[Serializable]
public class TransformInfo {
	public Vector3 position;
	public Vector3 rotation; // Euler angles

	public void LoadInfo (Transform t) {
		t.rotation = Quaternion.Euler (rotation);
		t.position = position;
	}
}
