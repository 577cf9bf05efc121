// Stands in for the ads and billing plugin: ads and purchase requests are only printed.
using UnityEngine;

public class SDKManager
{
	public enum InterstitialAdsType { InterstitialHouseAd }

	static SDKManager instance;
	public static SDKManager Instance()
	{
		return instance ?? (instance = new SDKManager());
	}

	public bool isAdmobInterstitialOpen = true;
	// Whether a bill is paid. Only a test's own call may set it; nothing else does.
	public bool paid;

	public void ShowInterstitialAds(InterstitialAdsType type)
	{
		Debug.Log("[ad] " + type);
	}

	public void CloseAdMobeInterstitialAllTheTime()
	{
		isAdmobInterstitialOpen = false;
	}

	public void BillItem(SDKComponent buyer, string key)
	{
		Debug.Log("[bill] " + key + (paid ? " paid" : " unpaid"));
		if (paid)
			buyer.BuySucceeded();
	}
}

public class SDKComponent : MonoBehaviour
{
	public virtual void BuySucceeded() {}
}
