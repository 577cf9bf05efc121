/*
 * Runs one level. Start loads the level prefab (unless EditorLevel), spawns the bus if none is
 * set, places it at the start point and registers the notification handlers. Update counts time
 * down, and at zero the level fails. Mission notifications raise totalGood and nowGoods, and when
 * nowGoods equals totalGood the final point is shown or the level completes at once. Win and fail
 * paths slow or freeze TimeManager.scale, then show their UI after a delay. The scene-loading
 * handlers set the scale back to 1.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.Events;
using GameDataEditor;

// 游戏场景
public class CarParkGameRule : MonoBehaviour {
	public SmoothFollow followCamera;
	public GameObject player;
	/// <summary>
	/// Set in Awake, so it holds the most recently awakened instance.
	/// </summary>
	public static CarParkGameRule instanse;
	public RCCCarControllerV2 userCar;
	public string[] cameraList;
	public CarParkUICtrl uiCtrl;
	public int nowCameraIndex;
	public float time = 100;
	public float hp = 3;
	public bool loadExcelData;
	public bool isFail;
	public bool EditorLevel;
	/// <summary>
	/// nowGoods counts delivered goods and totalGood counts GoodAdd posts, one per mission; the UI
	/// shows them as "nowGoods/totalGood", such as "0/3".
	/// </summary>
	int nowGoods;
	int totalGood;
	/// <summary>
	/// Read from the saved user data on every access, so it follows any change to nowlevel.
	/// </summary>
	public int level
	{
		get{ return Main.Sington().GetUserData().nowlevel;}
	}

	public Material[] peoples;
	public List<Texture> skinList;
 
	/// <summary>
	/// Money paid per delivered good in ShowWinUI; for example, 3 goods at 100 add 300.
	/// </summary>
	public int goodRewardRation = 100;
	public TrafficCtrlCenter trafficCtrlCenter;
	public LevelCreator levelCreator;
	public SpecialArea[] specialAreaList;
	/// <summary>
	/// Horizontal (XZ) distance within which CheckExitSpecialArea treats an area as near.
	/// </summary>
	public float specialAreaMaxDistance = 30;
	public float specialAreaViewDuration = 1;
	void Awake(){
		instanse = this;
		ChangeList ();
	}
	/// <summary>
	/// Gives the first three peoples materials three different random skins by picking from a copy
	/// of skinList and removing each pick; with 5 skins the picks come from 5, then 4, then 3. It
	/// needs at least 3 skins and 3 materials.
	/// </summary>
	public void ChangeList() 
	{
		List<Texture> tex = new List<Texture>();
		tex.AddRange (skinList);
		for (int i = 0; i < 3; i++) 
		{
			int index = UnityEngine.Random.Range(0,tex.Count);
			peoples[i].SetTexture("_MainTex",tex[index]);
			tex.RemoveAt(index);
		}
	}
	// Use this for initialization
	void Start () {
		SDKManager.Instance().ShowInterstitialAds (SDKManager.InterstitialAdsType.InterstitialHouseAd);
		followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);
		NotificationCenter.DefaultCenter.AddObserver (this, "ParkComplete");
		NotificationCenter.DefaultCenter.AddObserver (this, "BusPeopleGoInOver");
		NotificationCenter.DefaultCenter.AddObserver (this, "MissionComplete");
		NotificationCenter.DefaultCenter.AddObserver (this, "OutSide");
		NotificationCenter.DefaultCenter.AddObserver (this, "GoodChange");
		NotificationCenter.DefaultCenter.AddObserver (this, "GoodAdd");
		Invoke ("PlayMusic", 0.1f);
		if (!EditorLevel) 
		{
			// Loads a prefab such as "Level/Level3" for nowlevel 3, and reads the time limit from
			// that level's data.
			levelCreator = ((GameObject)GameObject.Instantiate (Resources.Load("Level/Level" + Main.Sington().GetUserData().nowlevel))).GetComponent<LevelCreator>();
			time = Main.Sington ().GetNowLevelData (level).Time;
		}else
		{
			// Editor levels start at 1 and Update counts upward, so the time-out never fires
			// there.
			time = 1;
		}
		levelCreator.InstantiateLevel ();
		// Runs after InstantiateLevel so that areas inside the level prefab are found.
		specialAreaList = FindObjectsOfType<SpecialArea>();
		// A car already assigned in the scene is kept; otherwise the saved nowcar is spawned from
		// Bus/ and the camera follows it.
		if(userCar == null)
		{
			GameObject go = ((GameObject)GameObject.Instantiate(Resources.Load("Bus/"+Main.Sington().GetUserData().nowcar)));
			userCar = go.GetComponent<RCCCarControllerV2>();
			followCamera.target = go.transform;
		}
		uiCtrl.lightButton.Init ();
		userCar.transform.position = levelCreator.startPoint.transform.position;
		userCar.transform.rotation = levelCreator.startPoint.transform.rotation;
		trafficCtrlCenter.playerTarget = userCar.transform;

		levelCreator.startPoint.SetActive (false);
		// With missions pending, the final point stays hidden until BusPeopleGoInOver reveals it.
		if (levelCreator.missionCount != 0 && levelCreator.finalPoint != null)
			levelCreator.finalPoint.SetActive (false);
		if (Main.Sington ().GetUserData ().nowlevel == 1)
			Invoke ("ShowTip1", 2);
		if (Main.Sington ().GetUserData ().nowlevel == 2)
			Invoke ("ShowTip3", 2);
	}
	void ShowTip1() {
		GameObject.Instantiate (Resources.Load ("Tip1"));
	}
	void ShowTip2() {
		GameObject.Instantiate (Resources.Load ("Tip2"));
	}
	void ShowTip3() {
		GameObject.Instantiate (Resources.Load ("Tip3"));
	}
	void PlayMusic()
	{
		MasterAudio.StartPlaylist ("InGame");
	}

	void Update () {
		if (!EditorLevel) {
			if (time > 0) {
				time -= Time.deltaTime;
			}
		} else {
			time += Time.deltaTime;
		}
		// isFail makes this fire only once, and a crash (OutSide) sets it too, which blocks a
		// later time-out message.
		if (time <= 0 && !isFail) {
			isFail = true;
			uiCtrl.ShowInfo ("Time Out!");
			DOVirtual.DelayedCall (1, ShowFail);
			MasterAudio.PlaySound("TimeOut");
		}
	}
	void ShowFail()
	{
		SDKManager.Instance().ShowInterstitialAds (SDKManager.InterstitialAdsType.InterstitialHouseAd);
		TimeManager.scale = 0;
		uiCtrl.OpenFail ();
	}

	// 停车成功
	void ParkComplete(NotificationCenter.Notification note){
		followCamera.ChangeCameraByNameWithFade ("Camera2",0.5f,1);
		userCar.canControl = false;
		// The 1 second wait lets the 0.5s camera fade play out first.
		Invoke ("ShowDanAnimate", 1);
	}
	void ShowDanAnimate()
	{
		userCar.GetComponentInChildren<DanJiaCtrl> ().PlayDan ();
	}
	//出圈了
	void OutSide(NotificationCenter.Notification note){
		followCamera.ChangeCameraByName ("Dead");
		userCar.canControl = false;
		// The crash message is scheduled only if no other failure happened first.
		if(!isFail)
			Invoke ("ShowOutSideOver", 1.5f);
		TimeManager.scale = 0.5f;
		// Raising the center of mass well above the body makes the car topple easily.
		userCar.GetComponent<Rigidbody> ().centerOfMass = new Vector3(0,5,0);
		isFail = true;
	}
	void GoodAdd(NotificationCenter.Notification note){
		totalGood++;
		uiCtrl.FreashGoodData (nowGoods + "/" + totalGood);
	}
	void GoodChange(NotificationCenter.Notification note){
		nowGoods += 1;
		uiCtrl.FreashGoodData (nowGoods + "/" + totalGood);
	}
	//丢完了
	void ShowGoodLoseOver() {
		// Fails only when no good at all has been delivered.
		if(nowGoods == 0){
			isFail = true;
			uiCtrl.ShowInfo ("All the goods lost!");
			DOVirtual.DelayedCall (2, ShowFail);
			MasterAudio.PlaySound("TimeOut");
		}
	}
	void ShowOutSideOver(){
		TimeManager.scale = 0.5f;
		uiCtrl.ShowInfo ("Your vehicle crashed!");
		DOVirtual.DelayedCall (2, ShowFail);
		MasterAudio.PlaySound("TimeOut");
	}
	// 小乘客上公交完毕
	void BusPeopleGoInOver(NotificationCenter.Notification note){
		// Gives control back, restores the chosen camera, counts the good and re-rolls passenger
		// skins. When the count reaches the total, it reveals the final point, or completes the
		// mission directly with a null note when there is none.
		userCar.canControl = true;
		followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);
		nowGoods += 1;
		uiCtrl.FreashGoodData (nowGoods+ "/" + totalGood);
		ChangeList ();
		if (nowGoods == totalGood) {
			if(levelCreator.finalPoint != null)
				levelCreator.finalPoint.SetActive(true);
			else
				MissionComplete(null);
		}
		if(Main.Sington().GetUserData().nowlevel == 1)
		{
			Invoke("ShowTip2", 1);
		}
	}
	// 任务结束了
	void MissionComplete(NotificationCenter.Notification note){
		TimeManager.scale = 0.5f;
		MasterAudio.StopAllPlaylists ();
		MasterAudio.PlaySound ("LevelComplete");
		// A null note means the call came from BusPeopleGoInOver. Otherwise the sender is taken as
		// a ParkArea, and the camera cuts without a fade to a special area near it.
		if(note != null)
		{
			SpecialArea checkSA = CheckExitSpecialArea(((ParkArea)note.sender).transform);
			if(checkSA != null)
				LookAtSpecialArea(checkSA, false);
		}
		DOVirtual.DelayedCall (2, ShowWinUI);
	}

	void ShowWinUI()
	{
		SDKManager.Instance().ShowInterstitialAds (SDKManager.InterstitialAdsType.InterstitialHouseAd);
		TimeManager.scale = 0;
		uiCtrl.OpenWin();
		UITween.SetTweenHide ("winOver");
		UITween.SetTweenHide ("winOverButton");
		UITween.SetTweenHide ("Star1");
		UITween.SetTweenHide ("Star2");
		UITween.SetTweenHide ("Star3");
		int starCount = 0;
		float delay = 1;
		Debug.Log (Main.Sington ().GetNowLevelData (level).g3st);
		Debug.Log (level);
		// One star each for time above g3st, all goods delivered, and time above g2st. With time
		// 50, g3st 60, g2st 30 and all goods delivered, the count is 2. Each star adds 0.3s before
		// winOver appears.
		if (time > Main.Sington ().GetNowLevelData (level).g3st) {
			delay += 0.3f;
			starCount ++;
		}
		if(nowGoods == totalGood)
		{
			delay += 0.3f;
			starCount ++;
		}
		if (time > Main.Sington ().GetNowLevelData (level).g2st) {
			delay += 0.3f;
			starCount ++;
		}
		for (int i = 0; i < starCount; i++) {
			UITween.ShowTween("Star"+(i+1));
		}
		if (starCount == 3 && totalGood != nowGoods) {
			starCount = 2;
		}
		int rewrdWin = 0;
		int additionStar = 0;
		// Only stars beyond the saved nowStars pay. With 1 saved, 3 earned and money 50, the
		// reward is (3-1)*50 = 100, and nowStars becomes 3.
		if (starCount > Main.Sington ().GetNowLevelData (Main.Sington ().GetUserData ().nowlevel).nowStars) {
			additionStar = starCount - Main.Sington ().GetNowLevelData (Main.Sington ().GetUserData ().nowlevel).nowStars;
			rewrdWin = (starCount - Main.Sington ().GetNowLevelData (Main.Sington ().GetUserData ().nowlevel).nowStars) * Main.Sington ().GetNowLevelData (level).money;
			Main.Sington ().GetNowLevelData (Main.Sington ().GetUserData ().nowlevel).nowStars = starCount;
		}
		// The last level has no next one to unlock.
		GDELevelDataData nextLevel = Main.Sington ().GetNowLevelData (Main.Sington ().GetUserData ().nowlevel+1);
		if (nextLevel != null) {
			nextLevel.isunlcok = true;
		}
		uiCtrl.SetWinInfo (rewrdWin, nowGoods * goodRewardRation,"x" + additionStar + "    x" + Main.Sington ().GetNowLevelData (level).money, "x"+nowGoods+"    x"+goodRewardRation.ToString());
		// Adds both the star reward and the goods reward to the saved money.
		Main.Sington ().GetUserData ().money += rewrdWin + nowGoods * goodRewardRation;
			DOVirtual.DelayedCall (delay, () => 
			{
				UITween.ShowTween("winOver");
			});
		// The win button appears a second after winOver, and only once CompleteLevel invokes its
		// callback.
		DOVirtual.DelayedCall (delay+1, () => 
		{
		RatemeLevelHandler.GetInstance ().CompleteLevel (level.ToString (), ()=>{
			UITween.ShowTween("winOverButton");
				});
		});
	}

	void HitSomeThing(NotificationCenter.Notification note)
	{
	}
	public void CameraNextChange()
	{
		if (!userCar.canControl) { //用户不能控制
			return;
		}

		// Cycles through cameraList and wraps back to 0 after the last entry.
		nowCameraIndex++;
		if (nowCameraIndex == cameraList.Length) {
			nowCameraIndex = 0;
		}
		followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);
	}

	public void ShowPause()
	{
		// Pausing is ignored while the car can't be controlled, such as during parking or after a
		// crash.
		if (!userCar.canControl) { //用户不能控制
			return;
		}
		SDKManager.Instance().ShowInterstitialAds (SDKManager.InterstitialAdsType.InterstitialHouseAd);
		TimeManager.scale = 0;
		uiCtrl.OpenPause ();
	}
	public void HidePause()
	{
		TimeManager.scale = 1;
		uiCtrl.ClosePause ();
	}
	public void OnMenu()
	{
		TimeManager.scale = 1;
		Loading.LoadScene ("Cover", "Loading");
	}
	public void OnLevelSelect()
	{
		
		TimeManager.scale = 1;
		Loading.LoadScene ("Garage", "Loading");
	}
	public void OnReset()
	{
		TimeManager.scale = 1;
		Loading.LoadScene (Application.loadedLevelName, "Loading");
	}
	public void OnNextLevel()
	{
		TimeManager.scale = 1;
		// With no next level, it returns to Cover. If the next level belongs to another scene, it
		// goes to Garage without advancing nowlevel; otherwise it increments nowlevel first.
		if (Main.Sington ().GetNowLevelData (Main.Sington ().GetUserData ().nowlevel + 1) == null) {
			Loading.LoadScene ("Cover", "Loading");
			return;
		}
		if (Main.Sington ().GetNowLevelData (Main.Sington ().GetUserData ().nowlevel + 1).belongscene != Main.Sington ().GetUserData ().nowScene) {
			Loading.LoadScene ("Garage", "Loading");
		} else {
			Main.Sington ().GetUserData ().nowlevel ++;
			Loading.LoadScene ("Garage", "Loading");
		}

	}

	/// <summary>
	/// Returns the first area, in FindObjectsOfType order, whose XZ distance to the target is below
	/// specialAreaMaxDistance, or null if none is near.
	/// </summary>
	public SpecialArea CheckExitSpecialArea(Transform targetTransform)
	{
		SpecialArea specialArea = null;
		Vector3 offset = Vector3.zero;
		for (int i = 0; i < specialAreaList.Length; i++)
		{
			offset = specialAreaList[i].transform.position - targetTransform.position;
			offset.y = 0;
			if(offset.magnitude < specialAreaMaxDistance)
			{
				specialArea = specialAreaList[i];
				break;
			}
		}

		return specialArea;
	}

	public void LookAtSpecialArea(SpecialArea targetSpecialArea, bool fadeFlag = true)
	{
		if(fadeFlag)
		{
			followCamera.ChangeCameraByNameWithFade(targetSpecialArea.specialAreaName, 0.5f, 1);
			// Switches the target halfway into the fade. The final true lets this delay run on
			// unscaled time, so a slowed or frozen time scale does not hold it back.
			DOVirtual.DelayedCall(0.5f, () => 
			                      {
				SetLookAtSpecialArea(targetSpecialArea);
			}, true);
		}
		else
		{
			followCamera.ChangeCameraByName(targetSpecialArea.specialAreaName);
			SetLookAtSpecialArea(targetSpecialArea);
		}
	}

	public void SetLookAtSpecialArea(SpecialArea targetSpecialArea)
	{
		followCamera.target = targetSpecialArea.transform;
	}

	public void EndLookAtSpecialArea()
	{
		// Points the camera back at the player's car after LookAtSpecialArea.
		followCamera.target = userCar.transform;
	}
}
