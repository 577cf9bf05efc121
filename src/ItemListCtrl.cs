/*
 * Fills a row of item buy buttons from item data, either by cloning a hidden template under a
 * panel or, with no template set, by loading data into buttons collected from children;
 * FreshSelect then marks the button whose key matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

/// <summary>
///用于生成道具列表
/// </summary>
public class ItemListCtrl : MonoBehaviour
{
  public RectTransform plane;

  //  复制的列表对象
  public GameObject copyobj;

  // 生成列表对象
  public List<GameObject> list = new List<GameObject>();

  /// <summary>
  /// 在编辑器下获取项目子项的道具按钮列表
  /// </summary>
  public List<ItemBuyButton> itemButtonList = new List<ItemBuyButton>();

  protected void Start()
  {
    // The template stays hidden so only its clones appear.
    if (copyobj != null)
    {
      copyobj.SetActive(false);
    }
  }

  /// <summary>
  /// 根据道具数据源产生道具列表
  /// </summary>
  /// <param name="datas">Datas.</param>
  public void CreatList(List<GDEItemData> datas)
  {
    if (copyobj != null)
    {
      for (int i = 0; i < list.Count; i++)
      {
        // Clones from the previous call are destroyed so repeated calls do not stack rows.
        Destroy(list[i]);
      }

      list = new List<GameObject>();
      for (int i = 0; i < datas.Count; i++)
      {
        GameObject obj = Instantiate(copyobj);
        obj.transform.SetParent(plane);
        obj.transform.localScale = Vector3.one;
        obj.SetActive(true);
        // Buttons sit 65 units apart starting at x 50: the third (i = 2) lands at 180.
        obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(50 + i * 65, 0);
        obj.GetComponent<ItemBuyButton>().LoadData(datas[i]);
        list.Add(obj);
      }
    }
    else
    {
      for (int i = 0; i < datas.Count; i++)
      {
        // Without a template, itemButtonList must already hold at least datas.Count buttons, as
        // filled by GetChildrenItemList.
        itemButtonList[i].LoadData(datas[i]);
      }
    }
  }

  [ContextMenu("GetChildrenItemList")]
  public void GetChildrenItemList()
  {
    itemButtonList.Clear();
    itemButtonList.AddRange(this.gameObject.GetComponentsInChildren<ItemBuyButton>());

    // Sorting by sibling index makes list order follow hierarchy order.
    itemButtonList.Sort((a, b) =>
    {
      return a.transform.GetSiblingIndex() - b.transform.GetSiblingIndex();
    });
  }


  public void FreshSelect(string keyName)
  {
    for (int i = 0; i < itemButtonList.Count; i++)
    {
      if (itemButtonList[i].data.Key == keyName)
      {
        itemButtonList[i].ToggleSelectFlag(true);
      }
      else
      {
        itemButtonList[i].ToggleSelectFlag(false);
      }
    }
  }
}
