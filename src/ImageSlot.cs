using UnityEngine;
using UnityEngine.UI;

// A stat bar: the reachable maximum and the current value, both as parts of full.
public class ImageSlot : MonoBehaviour {
	public Image maxImage;
	public Image currentImage;
	float full;

	public void Init (float full, float max) {
		this.full = full;
		maxImage.fillAmount = max / full;
	}

	public void FreshInfo (float current) {
		currentImage.fillAmount = current / full;
	}
}
