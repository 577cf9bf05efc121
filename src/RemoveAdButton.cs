/*
 * Button that, while the interstitial-ad flag is on, sends the player to the shop; otherwise it is
 * greyed out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RemoveAdButton : MonoBehaviour, IPointerUpHandler {


  void Start()
  {
    if (!SDKManager.Instance().isAdmobInterstitialOpen)
    {
      GetComponent<Image>().color = new Color(.5f, .5f, .5f, 1f);
    }
  }

  public void OnPointerUp(PointerEventData eventData)
  {
    if (SDKManager.Instance().isAdmobInterstitialOpen)
    {
      TimeManager.scale = 1f;
      ChangeScene.StartChange("Shop", 2f); //　去商店
    }
    // The press is logged whether or not the flag is on.
    AnalyticsEvent.LogEvent("RemoveAds", Application.loadedLevelName, "", 0L);
  }
}
