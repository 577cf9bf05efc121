/*
 * Builds and stores a driving level from the points of a LevelMap: a car start, a final point and
 * missionCount mid-route mission areas, each spawned from a prefab and parented under this object.
 * CreateLevel runs clear, start, final, then missions, since mission candidates are filtered
 * around the start point. SaveLevelInfo copies the spawned objects' poses into TransformInfo
 * fields, and InstantiateLevel rebuilds missing objects from those fields. availableMissionList
 * and allMissionList are shared scratch lists that each creation step overwrites.
 */
using System;
using System.Collections.Generic;
using UnityEngine; 
using ExtensityMethodLibrary;

public class LevelCreator : MonoBehaviour
{

  public GameObject finalPoint; // 最终任务对象
  public TransformInfo finalPointInfo;
  public GameObject startPoint; // 出发地点对象
  public TransformInfo startPointInfo;
  public float maxDistanceFarFromStartPoint; // 离出发点最大距离
  public LevelMap currentLevelMap; // 当前原图

  /// <summary>
  /// Number of distinct mission areas spawned; at least this many candidate points are needed or
  /// none are made.
  /// </summary>
  public int missionCount = 4;
  /// <summary>
  /// Each entry is a component on a child of a spawned mission root; clearing and saving both treat
  /// its parent transform as that root.
  /// </summary>
  public List<BusParkMission> motorGetOnAreaList = new List<BusParkMission>(); // 车辆中途任务对象
  public List<TransformInfo> missionPointInfo = new List<TransformInfo>(); // 车辆中途任务数据
  public List<MotorMissionPoint> tempAvailableMission = new List<MotorMissionPoint>(); // 临时任务点位
  public List<MotorMissionPoint> availableMissionList = new List<MotorMissionPoint>();
  public List<MotorMissionPoint> allMissionList = new List<MotorMissionPoint>();
  void Start()
  {

  }

  void Update()
  {

  }

  [ContextMenu("CreateLevel")]
  void CreateLevel()
  {
    // 生成关卡前

    // 1 清除之前关卡
    ClearLevel();
    // 2 生成出发点
    CreateCarStart();
    // 3 生成终点
    CreateFinalPoint();
    // 5 生成新关卡任务点
    CreateMissionPointAndFinalPoint();
  }

  [ContextMenu("CreateMissionPointAndFinalPoint")]
  void CreateMissionPointAndFinalPoint()
  {

    ClearMissionPoints();

    // 2 从地图晒出可选表
    MotorMissionPoint targetMotorMissionPoint = null;
    // Needs startPoint already set, since its transform and maxDistanceFarFromStartPoint are
    // passed to the map's filter.
    availableMissionList = currentLevelMap.GetAvailableMotorMissionPointList(currentLevelMap.motorMissionPointList, startPoint.transform, maxDistanceFarFromStartPoint,3f);
    tempAvailableMission.Clear();
    tempAvailableMission.AddRange(availableMissionList); // 组个临时表，保证原始列表中，不关心原始列表顺序
    // Missions cleared above stay cleared when this check fails, so the level is left with no
    // mission areas.
    if (availableMissionList.Count < missionCount)
    {
      Debug.LogError("Error Not Enough MissionPoints");
      return;
    }


    // 3 根据可选任务点产出任务
    for (int i = 0; i < missionCount; i++)
    {
      // Picks a random index: with 5 candidates Range(0, 500) yields 0..499 and % 5 maps it to
      // 0..4.
      targetMotorMissionPoint = availableMissionList[UnityEngine.Random.Range(0, availableMissionList.Count * 100) % availableMissionList.Count];
      GameObject tempMission = CreateMissionPoint(targetMotorMissionPoint, currentLevelMap.motorGetOnAreaPrefab, false);
      motorGetOnAreaList.Add(tempMission.GetComponentInChildren<BusParkMission>());
      tempMission.transform.parent = this.transform;
      tempMission.name = "GetOnMission" + (i + 1);
      // Removing the used point keeps the picks distinct; the count check above keeps the list
      // from emptying inside the loop.
      availableMissionList.Remove(targetMotorMissionPoint); // 小心越界
    }
  }

  [ContextMenu("CreateCarStart")]
  void CreateCarStart()
  {
    // Start candidates are requested with no reference transform and the largest float distance.
    allMissionList = currentLevelMap.GetAvailableMotorMissionPointList(currentLevelMap.motorStartPointList, null, float.MaxValue, 0);

    availableMissionList = new List<MotorMissionPoint>();
    availableMissionList.AddRange(allMissionList);

    MotorMissionPoint targetPoint = availableMissionList[UnityEngine.Random.Range(0, availableMissionList.Count * 100) % availableMissionList.Count];

    startPoint = CreateMissionPoint(targetPoint, currentLevelMap.carStartPointPrefab, true);
    startPoint.transform.parent = this.transform;
  }

  [ContextMenu("CreateFinalPoint")]
  void CreateFinalPoint()
  {
    allMissionList = currentLevelMap.GetAvailableMotorMissionPointList(currentLevelMap.motorMissionFinalPointList, null, float.MaxValue, 0);

    availableMissionList = new List<MotorMissionPoint>();
    availableMissionList.AddRange(allMissionList);

    MotorMissionPoint targetPoint = availableMissionList[UnityEngine.Random.Range(0, availableMissionList.Count * 100) % availableMissionList.Count];

    finalPoint = CreateMissionPoint(targetPoint, currentLevelMap.finalPointPrefab, true);
    finalPoint.transform.parent = this.transform;
  }

  [ContextMenu("ClearLevel")]
  void ClearLevel()
  {
    // 清除某些东西吧
    if (startPoint != null)
    {
      ExtensityMethod.DestroyObject(startPoint);
    }

    if (finalPoint != null)
    {
      ExtensityMethod.DestroyObject(finalPoint);
    }

    tempAvailableMission.Clear();
    availableMissionList.Clear();
    allMissionList.Clear();

    ClearMissionPoints();
  }

  void ClearMissionPoints()
  {
    for (int i = 0; i < motorGetOnAreaList.Count; i++)
    {
      if (motorGetOnAreaList[i] != null)
      {
        // The parent is the spawned root, so the whole prefab instance is removed.
        ExtensityMethod.DestroyObject(motorGetOnAreaList[i].transform.parent.gameObject);
      }

    }


    ExtensityMethod.ClearNullItem(ref motorGetOnAreaList);
  }

  /// <summary>
  /// Spawns a prefab at a map point, copying its rotation; the position is the map's park-area
  /// position when useParkAreaPosition is true, else the point's own position. The caller sets
  /// parent and name.
  /// </summary>
  public GameObject CreateMissionPoint(MotorMissionPoint targetPoint, GameObject targetPrefab, bool useParkAreaPosition)
  {
    GameObject tempObj = GameObject.Instantiate(targetPrefab);
    tempObj.transform.rotation = targetPoint.transform.rotation;
    if (useParkAreaPosition)
    {
      tempObj.transform.position = currentLevelMap.MissionPointPositionToParkAreaPosition(targetPoint);
    }
    else
    {
      tempObj.transform.position = targetPoint.transform.position;
    }

    return tempObj;
  }

  [ContextMenu("SaveLevelInfo")]
  public void SaveLevelInfo()
  {

    // 1 保存开始点数据进内存
    if (startPoint == null)
    {
      // Finding the child by the prefab's name matches objects InstantiateLevel spawned, since it
      // renames them to that name.
      startPoint = transform.FindChild(currentLevelMap.carStartPointPrefab.name).gameObject;
    }
    startPointInfo.position = startPoint.transform.position;
    startPointInfo.rotation = startPoint.transform.rotation.eulerAngles;

    if (finalPoint == null)
    {
      Transform finalChild = transform.FindChild(currentLevelMap.finalPointPrefab.name);
      finalPoint = finalChild != null ? finalChild.gameObject : null;
    }
    // 2 保存结束点数据进内存
    if (finalPoint != null)
    {
      finalPointInfo.position = finalPoint.transform.position;
      finalPointInfo.rotation = finalPoint.transform.rotation.eulerAngles;
    }
    else
    {
      // A missing final point is saved as zero vectors, which InstantiateLevel reads as no final
      // point; a final point exactly at the origin is treated the same way.
      finalPointInfo.position = Vector3.zero;
      finalPointInfo.rotation = Vector3.zero;
    }


    // 3 保存中间任务点数据进内存
    missionPointInfo.Clear();
    ExtensityMethod.ClearNullItem(ref motorGetOnAreaList);
    if (motorGetOnAreaList.Count < 1)
    {
      // If no live mission entries remain, they are rebuilt from all children, inactive ones
      // included.
      motorGetOnAreaList.AddRange(this.transform.GetComponentsInChildren<BusParkMission>(true));
    }
    for (int i = 0; i < motorGetOnAreaList.Count; i++)
    {
      // The saved pose is the root's, matching how InstantiateMissionPoint places the whole
      // prefab.
      Transform tempTransform = motorGetOnAreaList[i].transform.parent;
      TransformInfo temp = new TransformInfo();
      temp.position = tempTransform.position;
      temp.rotation = tempTransform.rotation.eulerAngles;
      missionPointInfo.Add(temp);
    }
  }

  // 从内存加载关卡并生成
  [ContextMenu("InstantiateLevel")]
  public void InstantiateLevel()
  {
    // 1 生成出发点
    if (startPoint == null)
    {
      startPoint = InstantiateMissionPoint(startPointInfo, currentLevelMap.carStartPointPrefab);
      startPoint.name = currentLevelMap.carStartPointPrefab.name;
    }
    else
    {
      // An existing start point is passed to LoadInfo instead of spawning a second one.
      startPointInfo.LoadInfo(startPoint.transform);
    }

    // 2 生成终点

    if (finalPointInfo.position != Vector3.zero)
    {
      if (finalPoint == null)
      {
        finalPoint = InstantiateMissionPoint(finalPointInfo, currentLevelMap.finalPointPrefab);
        finalPoint.name = currentLevelMap.finalPointPrefab.name;
      }
      else
      {
        finalPointInfo.LoadInfo(finalPoint.transform);
      }

    }

    // 3 生成任务点
    for (int i = 0; i < missionPointInfo.Count; i++)
    {
      // Slots are matched by index: with 4 saved poses and a list of 2 whose second entry is null,
      // slot 1 is respawned and replaced, and slots 2 and 3 are appended.
      if (motorGetOnAreaList.Count <= i || motorGetOnAreaList[i] == null)
      {
        GameObject tempObj = InstantiateMissionPoint(missionPointInfo[i], currentLevelMap.motorGetOnAreaPrefab);
        if (motorGetOnAreaList.Count <= i)
        {
          motorGetOnAreaList.Add(tempObj.GetComponentInChildren<BusParkMission>());
        }
        else
        {
          motorGetOnAreaList[i] = tempObj.GetComponentInChildren<BusParkMission>();
        }

        tempObj.name = "GetOnMission" + (i + 1);

      }
    }

  }


  public GameObject InstantiateMissionPoint(TransformInfo targetInfo, GameObject targetPrefab)
  {
    GameObject tempObj = GameObject.Instantiate(targetPrefab);
    tempObj.transform.parent = this.transform;
    // Rotation and position are world values rebuilt from the saved Euler angles and position.
    tempObj.transform.rotation = Quaternion.Euler(targetInfo.rotation);
    tempObj.transform.position = targetInfo.position;
    return tempObj;
  }
}
