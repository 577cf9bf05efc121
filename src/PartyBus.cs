/*
 * Applies the stored car data named by CarName to this vehicle: the current wheel texture goes
 * onto the wheel material and, when a car controller is present, steering and top speed come from
 * base values plus per-level increments. It runs in Awake and is registered with the notification
 * center under its own name.
 */
using UnityEngine;
using GameDataEditor;

public class PartyBus : MonoBehaviour {

  public Material body;
  public Material wheel;
  public string CarName="car1";

  void Awake()
  {
    FreashPartyBusSurface ();
    NotificationCenter.DefaultCenter.AddObserver (this, "FreashPartyBusSurface");
  }

  /// <summary>
  /// 更新车辆样式与属性
  /// </summary>
  public void FreashPartyBusSurface()
  {

    GDECarData carData;
    Main.Sington().GetGameDate().TryGetCustom(CarName, out carData);


    if (carData != null)
    {
      //轮子贴图
      Texture wheelTex = (Texture)Resources.Load("CarTex/" + carData.nowwheel.resouce);
      wheel.SetTexture("_MainTex", wheelTex);


      int starCount = 0;
      for (int i = 0; i < carData.borad_list.Count; i++)
      {
        if (carData.borad_list[i].isunlcok)
        {
          starCount += 1;
        }
      }

      //车辆速度属性
      if (GetComponent<RCCCarControllerV2>() != null)
      {
        // With handl 30, nowLevel 2 and handlAdd 5 the steer angle is 40; maxspeed follows the
        // same pattern.
        GetComponent<RCCCarControllerV2>().steerAngle = carData.handl + carData.nowLevel * carData.handlAdd;
        GetComponent<RCCCarControllerV2>().maxspeed = carData.speed + carData.nowLevel * carData.speedAdd;
        GetComponent<RCCCarControllerV2>().EngineCurveInit();
      }

    }
  }
}
