// Stands in for the vehicle physics controller: only the settings the game reads and writes.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool canControl = true;
	public float steerAngle;
	public float maxspeed;

	// Rebuilds the engine curve from maxspeed in the real controller; there is no physics here.
	public void EngineCurveInit()
	{
	}
}
