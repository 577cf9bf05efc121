/*
 * Tests the level editor two ways: one runs a host script through the LevelEditor scene and checks
 * what create, save, instantiate and clear leave behind, the other builds a LevelCreator and
 * LevelMap by hand and calls private methods through Call, with Points placing candidate spots at
 * a fixed x.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class EditorTests
{
	[Fact]
	public void CreateSaveInstantiateClearAndEditorTimeCountsUp()
	{
		const string C = "call LevelCreator ";
		string o = G.Run("scene LevelEditor;wait 2;get CarParkGameRule time;" + C + "CreateLevel;get LevelCreator transform.childCount;" + C + "SaveLevelInfo;get LevelCreator motorGetOnAreaList.1.transform.parent.position;" + C + "InstantiateLevel;get LevelCreator transform.childCount;" + C + "ClearLevel;get LevelCreator transform.childCount;" + C + "InstantiateLevel;get LevelCreator transform.childCount;get LevelCreator motorGetOnAreaList.1.transform.parent.position;get LevelCreator missionPointInfo.Count;" + C + "ClearLevel;" + C + "CreateCarStart;" + C + "SaveLevelInfo;get LevelCreator finalPointInfo.position");
		Assert.Contains("time = 3.0", o);
		// CreateLevel and both InstantiateLevel calls must each leave six children and ClearLevel
		// two, and the stop position read after SaveLevelInfo must equal the one read after
		// InstantiateLevel, so a saved layout rebuilds in place.
		Assert.Equal(3, G.Count(o, "childCount = 6"));
		Assert.Contains("childCount = 2", o);
		// Command echoes begin with "> ", so only the two result lines for the stop position start
		// with "LevelCreator motor".
		string[] p = o.Split('\n').Where(l => l.StartsWith("LevelCreator motor")).ToArray();
		Assert.Equal(p[0], p[1]);
		Assert.Contains("missionPointInfo.Count = 2", o);
		Assert.Contains("finalPointInfo.position = (0.0, 0.0, 0.0)", o);
	}

	static MotorMissionPoint[] Points(float x, params float[] z) => z.Select(v =>
	{
		MotorMissionPoint p = new GameObject("P").AddComponent<MotorMissionPoint>();
		p.transform.position = new Vector3(x, 0, v);
		return p;
	}).ToArray();

	static string Call(LevelCreator c, string name)
	{
		TextWriter w = Console.Out;
		StringWriter o = new StringWriter();
		Console.SetOut(o);
		typeof(LevelCreator).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
		Console.SetOut(w);
		return o.ToString();
	}

	[Fact]
	public void StopsOnlyWithinDistanceTooFewGivesErrorAndNone()
	{
		LevelCreator c = new GameObject("C").AddComponent<LevelCreator>();
		LevelMap m = c.gameObject.AddComponent<LevelMap>();
		c.currentLevelMap = m;
		m.motorGetOnAreaPrefab = new GameObject("Stop");
		// Each stop built from this prefab carries a BusParkMission in a child, which is why the
		// stop position is read through transform.parent.
		new GameObject("M").AddComponent<BusParkMission>().transform.SetParent(m.motorGetOnAreaPrefab.transform);
		m.carStartPointPrefab = new GameObject("S");
		m.finalPointPrefab = new GameObject("F");
		m.motorStartPointList = Points(-3, 0).ToList();
		m.motorMissionFinalPointList = Points(0, 90).ToList();
		// From the start point at (-3, 0, 0) the spot at z 60 lies about 60.07 away, past the
		// limit of 50; the test expects exactly the spots at z 10 and 20 to become the two stops.
		m.motorMissionPointList = Points(0, 1, 10, 20, 60).ToList();
		c.maxDistanceFarFromStartPoint = 50;
		c.missionCount = 2;
		Call(c, "CreateLevel");
		Assert.Equal(new float[] { 10, 20 }, c.motorGetOnAreaList.Select(b => b.transform.parent.position.z).OrderBy(z => z));
		c.missionCount = 3;
		// Asking for three stops must print the error, leave no stops and leave two children under
		// the creator.
		Assert.Contains("Error Not Enough MissionPoints", Call(c, "CreateMissionPointAndFinalPoint"));
		Assert.Empty(c.motorGetOnAreaList);
		Assert.Equal(2, c.transform.childCount);
	}
}
