using UnityEngine;

// Sits on the "ParkArea" child of a stop's prefab and of the final spot's prefab.
public class ParkArea : MonoBehaviour {
	public float radius = 3;
	bool reported;

	void Update () {
		if (reported || CarParkGameRule.instanse == null || CarParkGameRule.instanse.userCar == null)
			return;
		GameObject bus = CarParkGameRule.instanse.userCar.gameObject;
		Vector3 d = bus.transform.position - transform.position;
		d.y = 0;
		if (d.magnitude > radius)
			return;
		reported = true;
		// A stop's prefab holds a BusParkMission; the final spot's does not.
		BusParkMission mission = transform.parent.GetComponentInChildren<BusParkMission> ();
		if (mission != null) {
			mission.SendMessage ("ParkOK", bus);
			NotificationCenter.DefaultCenter.PostNotification (this, "ParkComplete");
		} else {
			NotificationCenter.DefaultCenter.PostNotification (this, "MissionComplete");
		}
	}
}
