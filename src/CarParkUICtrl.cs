/*
 * Holds the text fields and panels of the game screen and gives other code plain calls to fill in
 * the info, goods and win texts. It also has calls to open the fail, win and pause panels and to
 * close the pause panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarParkUICtrl : MonoBehaviour {
	public LightButton lightButton;
	public Text infoText;
	public Text goodsText;
	public Text winRewardText;
	public Text winGoodsRewardText;
	public Text winStarsText;
	public Text winGoodsText;
	public GameObject failPanel;
	public GameObject winPanel;
	public GameObject pausePanel;

	public void ShowInfo (string info) {
		infoText.text = info;
	}

	public void FreashGoodData (string goods) {
		goodsText.text = goods;
	}

	public void SetWinInfo (int reward, int goodsReward, string starsText, string goodsText) {
		// Prefixing an empty string turns each count into its decimal text.
		winRewardText.text = "" + reward;
		winGoodsRewardText.text = "" + goodsReward;
		winStarsText.text = starsText;
		winGoodsText.text = goodsText;
	}

	public void OpenFail () { failPanel.SetActive (true); }
	public void OpenWin () { winPanel.SetActive (true); }
	public void OpenPause () { pausePanel.SetActive (true); }
	public void ClosePause () { pausePanel.SetActive (false); }
}
