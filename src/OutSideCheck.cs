using UnityEngine;

// On the bus: hitting anything ends the run.
public class OutSideCheck : MonoBehaviour {
	void OnCollisionEnter () {
		NotificationCenter.DefaultCenter.PostNotification (this, "OutSide");
	}
}
