using UnityEngine;

// The path a passenger walks to board the bus.
public class BusRoadInfo : MonoBehaviour {
	public Transform[] list;
}
