using UnityEngine;
using UnityEngine.UI;

public class LightButton : MonoBehaviour {
	public bool isOn;
	public Image lightImage;

	// The lights start off, drawn greyed.
	public void Init () {
		isOn = false;
		lightImage.color = new Color (0.5f, 0.5f, 0.5f, 1);
	}
}
