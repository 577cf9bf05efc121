/*
 * Drives the vehicle selection screen. Start loads every Car record, spawns one showcase model per
 * car under busSpace and picks the index of the user's saved car. nowCar then indexes cars,
 * carShows, carsName and carsNameSprite together, and FreashPage redraws everything for that index
 * after each change. Part picks arrive as notifications from ItemBuyButton, while real-money
 * purchases go through SDKManager.BillItem and come back in BuySucceeded.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class Garage : SDKComponent
{
    public List<GDECarData> cars = new List<GDECarData>();

    public List<GameObject> carShows = new List<GameObject>();

    public int nowCar = 0;

    public Transform busSpace;

    public Transform ccamera;


    public float fullSpeedValue = 70;

    public float fullHandleValue = 60;


    public Button rightButton;
    public Button leftButton;

    public Image rightImage;
    public Image leftImage;

    public Color disableColor;
    public Color enableColor;


    public Text carNeedMoney;
    public Text purcharMotorPrice;

    public ItemListCtrl paints;
    public ItemListCtrl wheels;
    public ItemListCtrl borads;

    public ImageSlot speedLevelSlot;
    public ImageSlot handlLevelSlot;

    public Text upDateNeedMoney;
    public Text fullDateNeedMoney;


    /// <summary>
    /// Tracks whether the CarLock overlay is shown, so FreashPage tweens it only when the lock
    /// state changes.
    /// </summary>
    private bool isnowPageLock = false;

    public GameObject daily;

    public string[] carsName;

    public Text motorNameText;

    private void Start()
    {
        if (isnowPageLock)
        {
            UITween.SetTweenTarget("CarLock");
        }
        else
        {
            UITween.SetTweenHide("CarLock");
        }

        List<string> carKeys =  Main.Sington().GetKeysBySchema("Car");

        for (int i = 0; i < carKeys.Count; i++)
        {
            GDECarData carData = null;
            GDEDataManager.DataDictionary.TryGetCustom(carKeys[i], out carData);
            cars.Add(carData);
        }

        for (int i = 0; i < cars.Count; i++)
        {
            GameObject gameObj = (GameObject) Instantiate(Resources.Load("ShowBus/" + cars[i].toshow));

            gameObj.transform.SetParent(busSpace, false);

            carShows.Add(gameObj);

            // If several cars share the saved key, the last one wins. If none matches, nowCar
            // keeps its current value, which is 0 unless it was set in the Inspector.
            if (cars[i].Key == Main.Sington().GetUserData().nowcar)
            {
                nowCar = i;
            }
        }
        for (int i = 0; i < carShows.Count; i++)
        {
            carShows[i].SetActive(false);
        }

        carShows[nowCar].SetActive(true);

        FreashPage();

        WheelClick();

        // These names match the private handlers below, which receive the notification an
        // ItemBuyButton posts when a part is chosen.
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeColor");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeWheel");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeBoard");
        if (!DailyBonusCtrl.IsGot())
        {

            daily.SetActive(true);
        }
 
    }

    /// <summary>
    /// Purchase callback for both BillItem calls below. The branch is chosen by the current car's
    /// lock state, not by the product key. A locked car is unlocked together with all its paints
    /// and wheels, with boards left as they are. An unlocked car is raised straight to level 5.
    /// </summary>
    override public void BuySucceeded()
    {
        if (!GetNowCar().isunlcok)
        {
            GetNowCar().isunlcok = true;
            for (int i = 0; i < GetNowCar().paint_list.Count; ++i)
            {
                GetNowCar().paint_list[i].isunlcok = true;
            }
            for (int i = 0; i < GetNowCar().wheel_list.Count; ++i)
            {
                GetNowCar().wheel_list[i].isunlcok = true;
            }
            SDKManager.Instance().CloseAdMobeInterstitialAllTheTime();
            FreashPage();
            MasterAudio.PlaySound("Buy");
        }
        else
        {
            cars[nowCar].nowLevel = 5;
            FreashPage();

            MasterAudio.PlaySound("upgrade");
        }

    }


    public void Play()
    {
        // Saves the shown car's key as the user's selected car before loading the level select
        // scene.
        Main.Sington().GetUserData().nowcar = GetNowCar().Key;
        ChangeScene.StartChange("LevelSelect", 2);
    }

    private void ChangeColor(NotificationCenter.Notification note)
    {
        // The sender must be an ItemBuyButton, or the cast throws. Its data becomes the car's
        // current paint, and the surface refresh notification tells listeners to redraw.
        GetNowCar().nowpaint = ((ItemBuyButton) note.sender).data;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        MasterAudio.PlaySound("Paint");
    }

    private void ChangeWheel(NotificationCenter.Notification note)
    {
        GetNowCar().nowwheel = ((ItemBuyButton)note.sender).data;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        MasterAudio.PlaySound("WheelUpdate");
    }

    private void ChangeBoard(NotificationCenter.Notification note)
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        MasterAudio.PlaySound("WheelUpdate");
    }

    public GDECarData GetNowCar()
    {
        return cars[nowCar];
    }

    public void OnBack()
    {
        ChangeScene.StartChange("Cover", 2);
    }

    private void FreashPage()
    {
        // Arrows are disabled at either end of the list, so with a single car both are disabled.
        if (nowCar == 0)
        {
            leftButton.enabled = false;
            leftImage.color = disableColor;
        }
        else
        {
            leftButton.enabled = true;
            leftImage.color = enableColor;
        }

        if (nowCar == cars.Count - 1)
        {
            rightButton.enabled = false;
            rightImage.color = disableColor;
        }
        else
        {
            rightButton.enabled = true;
            rightImage.color = enableColor;
        }

		// carsName and carsNameSprite are indexed by nowCar, so each needs at least as many
		// entries as cars.
		if (this.motorNameText != null)
		{
			this.motorNameText.text = carsName[nowCar];
		}

        if (carsNameImage != null)
        {
            carsNameImage.sprite = carsNameSprite[nowCar];
            carsNameImage.SetNativeSize();
        }

        if (cars[nowCar].isunlcok)
        {
            if (isnowPageLock)
            {
                UITween.HideTween("CarLock");
                isnowPageLock = false;
            }
        }
        else
        {
            if (!isnowPageLock)
            {
                UITween.ShowTween("CarLock");
                isnowPageLock = true;
            }
        }

        paints.CreatList(cars[nowCar].paint_list);
        wheels.CreatList(cars[nowCar].wheel_list);
        borads.CreatList(cars[nowCar].borad_list);


        upDateNeedMoney.text = "" + cars[nowCar].upDateMoney;

        fullDateNeedMoney.text = "$1.99";

        // Level 5 is the cap: at or above it the in-game upgrade button is hidden. BuySucceeded
        // assigns this same value.
        if (cars[nowCar].nowLevel >= 5)
        {
            UITween.HideTween("UpgradeButton");
        }
        else
        {

            UITween.ShowTween("UpgradeButton");
        }


        // Stats grow linearly with level. For speed 40, speedAdd 4 and nowLevel 2, curSpeed is 40
        // + 2*4 = 48 and fullSpeed is 40 + 5*4 = 60. Handling is computed the same way.
        float curSpeed = cars[nowCar].speed + cars[nowCar].nowLevel*cars[nowCar].speedAdd;
        float fullSpeed = cars[nowCar].speed + 5*cars[nowCar].speedAdd;
        float curHanld = cars[nowCar].handl + cars[nowCar].nowLevel*cars[nowCar].handlAdd;
        float fullHandl = cars[nowCar].handl + 5*cars[nowCar].handlAdd;

        speedLevelSlot.Init(fullSpeedValue, fullSpeed);
        speedLevelSlot.FreshInfo(curSpeed);
        handlLevelSlot.Init(fullHandleValue, fullHandl);
        handlLevelSlot.FreshInfo(curHanld);


        carNeedMoney.text = "" + cars[nowCar].money;

        purcharMotorPrice.text = "$" + GetNowCar().buycarneedrealmoney;
    }

    public void OnFullUpdate()
    {
        Debug.Log(GetNowCar().fullUpdatekey);
        // When the current car is already unlocked, BuySucceeded treats the completed purchase as
        // a full upgrade and sets level 5.
        SDKManager.Instance().BillItem(this, GetNowCar().fullUpdatekey);
    }

    public void OnClickUpdate()
    {
        InfoWindowsCtrl.AddInfo(
            gameObject,
            "Do you wanna upgrade this vehicle?",
            "UpgradeYes");
    }

    public void OnRealMoneyBuy()
    {
        // When the current car is still locked, BuySucceeded treats the completed purchase as an
        // unlock of the car and its paints and wheels.
        SDKManager.Instance().BillItem(this, GetNowCar().buycarkeykey);
    }

    private void UpgradeYes()
    {
        // Money is deducted only when the balance covers upDateMoney. Otherwise a second prompt
        // offers GoShop, which opens the Shop scene.
        if (Main.Sington().GetUserData().money >= cars[nowCar].upDateMoney)
        {
            Main.Sington().GetUserData().money -= cars[nowCar].upDateMoney;
            UpgradeVehicleSuccess();
        }
        else
        {
            InfoWindowsCtrl.AddInfo(
                gameObject,
                "Not enough cash!\nDo you want to buy some?",
                "GoShop");
        }
    }

    public void UpgradeVehicleSuccess()
    {
        // Public and uncharged: it raises the level by one, while UpgradeYes charges before
        // calling it.
        cars[nowCar].nowLevel++;
        FreashPage();

        MasterAudio.PlaySound("upgrade");
    }

    public void BuyCar()
    {
        InfoWindowsCtrl.AddInfo(
                 gameObject,
                 "Do you wanna buy this vehicle?",
                 "BuyCarYes");
    }

    private void BuyCarYes()
    {
        // Unlocks only the car with in-game money. Unlike the real-money path in BuySucceeded, its
        // paints and wheels stay locked.
        if (Main.Sington().GetUserData().money >= cars[nowCar].money)
        {
            Main.Sington().GetUserData().money -= cars[nowCar].money;
            cars[nowCar].isunlcok = true;
            FreashPage();

            MasterAudio.PlaySound("Buy");
        }
        else
        {
            InfoWindowsCtrl.AddInfo(
                gameObject,
                "Not enough cash!\nDo you want to buy some?",
                "GoShop");
        }
    }

    private void GoShop()
    {
        ChangeScene.StartChange("Shop", 2);
    }

    public void OnLeft()
    {
        nowCar--;
        if (nowCar < 0)
        {
            nowCar = 0;
        }

        FreashPage();
        // Closes any open dialog, since its handler would act on whatever car nowCar now points
        // to.
        InfoWindowsCtrl.ClearInfo();
    }

    public void OnRight()
    {
        // Clamped at the end. With three cars at index 2, the step gives 3, which equals
        // cars.Count, so it steps back to 2. OnLeft likewise stays at 0.
        nowCar++;
        if (nowCar == cars.Count)
        {
            nowCar--;
        }
        InfoWindowsCtrl.ClearInfo();
        FreashPage();
    }

    public void PaintClick()
    {
        UITween.ShowTween("PaintBanner");
        UITween.HideTween("WheelBanner");
        UITween.HideTween("BoardBanner");
        // The tab whose banner is shown gets its button image disabled, and the other tab's image
        // is enabled. BoardButton is left unchanged here.
        GameObject.Find("PaintButton").GetComponent<Image>().enabled = false;
        GameObject.Find("WheelButton").GetComponent<Image>().enabled = true;
    }

    public void WheelClick()
    {
        UITween.HideTween("PaintBanner");
        UITween.ShowTween("WheelBanner");
        UITween.HideTween("BoardBanner");
        GameObject.Find("PaintButton").GetComponent<Image>().enabled = true;
        GameObject.Find("WheelButton").GetComponent<Image>().enabled = false;

    }

    public void BoardClick()
    {
        UITween.HideTween("PaintBanner");
        UITween.HideTween("WheelBanner");
        UITween.ShowTween("BoardBanner");
        // The board tab marks its selection by tint instead: white for board, half-grey for the
        // other two. These tints stay when the other tabs are opened.
        GameObject.Find("BoardButton").GetComponent<Image>().color = Color.white;
        GameObject.Find("PaintButton").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        GameObject.Find("WheelButton").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
    }


    void Update()
    {
    }


    public float shakeUnlockScaleDuration = 0.5f;
    public float shakeUnlockScaleStrenght = 0.25f;

    public Button motoCoinUnlock;
    public Button motoUnlockStoreItem;

    public Sprite[] carsNameSprite;
    public Image carsNameImage;

    public void ShakeBoatUnlockButtons(Button evt)
    {
        // Any running tween on the transform is killed without completing and the scale is reset
        // to one. Repeated calls therefore shake from normal size rather than from a mid-shake
        // scale.
        DOTween.Kill(motoCoinUnlock.transform, false);
        motoCoinUnlock.transform.localScale = Vector3.one;
        motoCoinUnlock.transform.DOShakeScale(shakeUnlockScaleDuration, shakeUnlockScaleStrenght);

        DOTween.Kill(motoUnlockStoreItem.transform, false);
        motoUnlockStoreItem.transform.localScale = Vector3.one;
        motoUnlockStoreItem.transform.DOShakeScale(shakeUnlockScaleDuration, shakeUnlockScaleStrenght);
    }
}
