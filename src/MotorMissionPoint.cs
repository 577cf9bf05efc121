using UnityEngine;

// Marks a place on a LevelMap where a start, stop or final spot may go.
public class MotorMissionPoint : MonoBehaviour {
}
