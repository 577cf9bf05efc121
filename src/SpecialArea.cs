using UnityEngine;

// A sight near the final spot; its name is also the camera setting that views it.
public class SpecialArea : MonoBehaviour {
	public string specialAreaName;
}
