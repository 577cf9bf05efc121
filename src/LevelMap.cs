using System.Collections.Generic;
using UnityEngine;

// The points of a map that levels are built from.
public class LevelMap : MonoBehaviour {
	public List<MotorMissionPoint> motorMissionPointList = new List<MotorMissionPoint> ();
	public List<MotorMissionPoint> motorStartPointList = new List<MotorMissionPoint> ();
	public List<MotorMissionPoint> motorMissionFinalPointList = new List<MotorMissionPoint> ();
	public GameObject motorGetOnAreaPrefab;
	public GameObject carStartPointPrefab;
	public GameObject finalPointPrefab;
	// How far to the point's right its park bay lies.
	public float parkAreaOffset = 3;

	// Points whose level distance (height dropped) from center lies between min and max; all when center is null.
	public List<MotorMissionPoint> GetAvailableMotorMissionPointList (List<MotorMissionPoint> points, Transform center, float maxDistance, float minDistance) {
		List<MotorMissionPoint> result = new List<MotorMissionPoint> ();
		for (int i = 0; i < points.Count; i++) {
			if (center != null) {
				Vector3 d = points[i].transform.position - center.position;
				d.y = 0;
				if (d.magnitude < minDistance || d.magnitude > maxDistance)
					continue;
			}
			result.Add (points[i]);
		}
		return result;
	}

	public Vector3 MissionPointPositionToParkAreaPosition (MotorMissionPoint point) {
		return point.transform.position + point.transform.rotation * new Vector3 (parkAreaOffset, 0, 0);
	}
}
