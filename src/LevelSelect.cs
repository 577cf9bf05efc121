/*
 * Builds the level-select grid for the player's current scene: keys of LevelData entries whose
 * belongscene matches nowScene are gathered, the maker creates one object per key, and each icon
 * gets its level number, star count and lock state.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class LevelSelect : MonoBehaviour
{
  public LevelListMaker maker;
  public SelectType1 pageSelect;

  public List<GDELevelDataData> levelDataList = new List<GDELevelDataData>();

  void Start()
  {
    List<string> keys = new List<string>();
    List<string> levelKeys = Main.Sington().GetKeysBySchema("LevelData");
    foreach (string value in levelKeys)
    {
      GDELevelDataData data;
      Main.Sington().GetGameDate().TryGetCustom(value, out data);
      // 筛选出本场景下所有关卡数组
      if (data.belongscene == Main.Sington().GetUserData().nowScene)
      {
        keys.Add(value);
      }
    }

    // Icons are paired with keys by index, so grid order follows the schema's key order.
    List<GameObject> list = maker.MakeList(keys.Count);

    for (int i = 0; i < list.Count; i++)
    {
      GDELevelDataData data;
      Main.Sington().GetGameDate().TryGetCustom(keys[i], out data);
      levelDataList.Add(data);
      // The level number is the key with its first five characters removed: a key ending in 12
      // after those five gives 12.
      list[i].GetComponent<LevelIcon>().level = Int32.Parse(data.Key.Remove(0, 5));


      // 显示星星数量
      list[i].GetComponent<LevelIcon>().starCount = data.nowStars;

      // 是否解锁
      if (!data.isunlcok)
      {
        list[i].GetComponent<LevelIcon>().SetLock();
      }
      else
      {
        // 显示数据
        list[i].GetComponent<LevelIcon>().SetUnLock();
      }



    }
  }

  public void Back()
  {
    Loading.LoadScene("Garage", "Loading");
  }
}
