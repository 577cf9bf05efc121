/*
 * Runs one passenger pickup. Init posts GoodAdd so the game rule counts this mission toward its
 * goods total. Once ParkOK sets detect, Update waits until no passenger in list is active, then
 * posts BusPeopleGoInOver.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class BusParkMission : MonoBehaviour {

	public List<DancePeople> list;
	public BusRoadInfo info;
	int nowindex;
	bool detect;

	void Start () {
		Invoke ("Init", 0.1f);
	}

	void Init()
	{
		NotificationCenter.DefaultCenter.PostNotification (this, "GoodAdd");
	}

	void ParkOK(GameObject obj)
	{
		detect = true;
		UITween.ShowTween("Door");
		MasterAudio.PlaySound("Door");
		DOVirtual.DelayedCall (0.6f, () => 
		{
			Destroy(list[0].gameObject);
		});
		DOVirtual.DelayedCall (0.6f, () => 
		{
			Destroy(gameObject);
		});
		transform.localScale = Vector3.zero;
	}

	void Over()
	{
		list [0].WalkToTarget (info.list);
	}

	void NextPeople()
	{
		// Each call walks the next passenger and schedules itself again 2 seconds later, until
		// nowindex passes the end of list.
		nowindex++;
		if (nowindex < list.Count) 
		{
			list [nowindex].WalkToTarget (info.list);
			Invoke ("NextPeople", 2);
		}
	}

	void Update () 
	{
		if (!detect) 
		{
			return;
		}
		for (int i = 0; i < list.Count; i++) 
		{
			if(list[i].gameObject.activeSelf)
			{
				return;
			}
		}
		Destroy (gameObject);
		UITween.HideTween ("OpenBusDoor");
		NotificationCenter.DefaultCenter.PostNotification (this, "BusPeopleGoInOver");
	}
}
