/*
 * Shows one buyable part (paint, wheel or board) in the garage lists and acts on clicks. LoadData
 * stores the record and draws it as locked or unlocked. A click on an unlocked item posts
 * ChangeColor, ChangeWheel or ChangeBoard with this button as sender, which Garage reads. A click
 * on a locked item opens a purchase prompt handled by BuyYes.
 */
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class ItemBuyButton : MonoBehaviour
{

    public Image paintColor;
    public Image button;
    public Image carlock;
    public Text needmoney;

    public GDEItemData data;
    /// <summary>
    /// Set on the component, not by LoadData, so it must be right before LoadData runs, because
    /// both lock views branch on it.
    /// </summary>
    public ItemType type;

    public Image[] selectedFrame;
    public Image[] unSelectFrame;

    /// <summary>
    /// The selected frames and the unselected frames are shown opposite to each other, save that a
    /// locked item keeps its unselected frames hidden, as SetLock leaves them.
    /// </summary>
    public void ToggleSelectFlag(bool isSelected)
    {
        for (int i = 0; i < selectedFrame.Length; ++i)
        {
            selectedFrame[i].enabled = isSelected;
        }
        for (int i = 0; i < unSelectFrame.Length; ++i)
        {
            // Reads data, so this must follow LoadData or an assigned data field.
            unSelectFrame[i].enabled = !isSelected && data.isunlcok;
        }
    }

    void Start()
    {

    }

    public void LoadData(GDEItemData ndata)
    {
        data = ndata;
        if (data.isunlcok)
        {
            SetUnLock();
        }
        else
        {
            SetLock();
        }
    }

    public void OnClick()
    {
        MasterAudio.PlaySound("Menu_Click01");
        if (data.isunlcok)
        {
            ChangeData();
        }
        else
        {
            if (type == ItemType.paint)
            {
                InfoWindowsCtrl.AddInfo(
                gameObject,
                "Do you wanna buy this paint?",
                "BuyYes");
            }
            if (type == ItemType.wheel)
            {
                InfoWindowsCtrl.AddInfo(
                gameObject,
                "Do you wanna buy this tyre?",
                "BuyYes");
            }
            if (type == ItemType.board)
            {

                InfoWindowsCtrl.AddInfo(
               gameObject,
               "Do you wanna buy this breast board?",
               "BuyYes");
            }
        }
    }

    private void ChangeData()
    {
        if (type == ItemType.paint)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "ChangeColor");
        }
        if (type == ItemType.wheel)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "ChangeWheel");
        }
        if (type == ItemType.board)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "ChangeBoard");
        }
    }

    private void BuyYes()
    {
        // Charges data.money only when the balance covers it. The item is then unlocked, redrawn
        // and applied at once through ChangeData, so buying also equips it.
        if (Main.Sington().GetUserData().money >= data.money)
        {
            Main.Sington().GetUserData().money -= data.money;
             data.isunlcok = true;
			AnalyticsEvent.LogEvent("BuyItem", data.Key, "money" , 0);
            SetUnLock();
            ChangeData();

            MasterAudio.PlaySound("Buy");
        }
        else
        {
            // The prompt's handler is GoShop below, which leaves for the Shop scene.
            InfoWindowsCtrl.AddInfo(
                gameObject,
                "Not enough cash!\nDo you wanna buy some?",
                "GoShop");
        }
    }

    private void GoShop()
    {
        ChangeScene.StartChange("Shop", 2);
    }

    public enum ItemType
    {
        wheel,
        paint,
        board
    }

    private void SetLock()
    {
        Color color = data.paintcolor;
        if (type == ItemType.paint)
        {
            // Multiplying a Color scales alpha too, so alpha is set back to 1. A paint of (1, 0.4,
            // 0.2, 1) becomes (0.5, 0.2, 0.1, 0.5) and then shows as (0.5, 0.2, 0.1, 1).
            color = data.paintcolor*0.5f;
            color.a = 1;
            paintColor.color = color;
        }
        if (type == ItemType.wheel)
        {
            color = Color.white*0.5f;
            color.a = 1;
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
            paintColor.color = color;

            paintColor.SetNativeSize();
        }
        if (type == ItemType.board)
        {
            // A board keeps whatever sprite the image already has, only greyed. The unlocked view
            // swaps in the Installed icon.
            color = Color.white*0.5f;
            color.a = 1;
            paintColor.color = color;
            paintColor.SetNativeSize();
        }

        // The button background gets the same half-brightness grey for every type.
        color = Color.white*0.5f;
        color.a = 1;
        button.color = color;
        carlock.gameObject.SetActive(true);
        needmoney.text = "" + data.money;

        // Hidden while locked; SetUnLock turns them back on.
        for (int i = 0; i < unSelectFrame.Length; ++i)
        {
            unSelectFrame[i].enabled = false;
        }

    }

    private void SetUnLock()
    {
        // The paint color is set first for every type. Wheels and boards then replace it with
        // white, so their icon sprite shows in its own colors.
        paintColor.color = data.paintcolor;
        if (type == ItemType.wheel)
        {
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
            paintColor.SetNativeSize();
            paintColor.color = Color.white;
        }
        if (type == ItemType.board)
        {
            paintColor.sprite = Resources.Load<Sprite>("Icon/Installed");
            paintColor.SetNativeSize();
            paintColor.color = Color.white;
        }
        button.color = Color.white;
        carlock.gameObject.SetActive(false);

        for (int i = 0; i < unSelectFrame.Length; ++i)
        {
            unSelectFrame[i].enabled = true;
        }
    }

}
