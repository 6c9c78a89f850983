/*
 * Shop menu panel registered as a static Instance. It shows the coin balance every frame, swaps
 * itself with the buy-coin panel while toggling the menu's canExit, and offers a reward video for
 * a random coin amount when AdmobManager reports one is ready.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPanel : MonoBehaviour {
	public GameObject buyCoinPanel;
	public Text coin;
	public static ShopPanel Instance;
	public bool isOpenInappPurchasesPanel = false;
	public GameObject rewardVideoBtn;
	public GameObject ratePanel;
	public GameObject watchRewardVideoPanel;
	public Text rewardText;
	public int numPlayToShowRatePanel;
	public int numPlay = 0;
	int hasRate = 0;
	void Awake()
	{
		Instance = this;
	}

	void Start () {
		if(AdmobManager.Instance.CheckTimeToShowRewardButton() && AdmobManager.Instance.HasLoadVideo())
		{
			rewardVideoBtn.SetActive(true);
		}
	}

	void Update()
	{
		coin.text = DataScript.Instance.GetCoin() + "";
	}

	public void ShowBuyCoinPanel()
	{		
		SoundManager.Instance.MakeClickSound();
		// canExit stays false while the purchase panel is open; HideBuyCoinPanel reverses all four
		// changes.
		gameObject.SetActive(false);
		buyCoinPanel.SetActive(true);
		MenuScreenScript.Instance.canExit = false;
		isOpenInappPurchasesPanel = true;
	}

	public void HideBuyCoinPanel()
	{		
		gameObject.SetActive(true);
		buyCoinPanel.SetActive(false);
		MenuScreenScript.Instance.canExit = true;
		isOpenInappPurchasesPanel = false;
	}

	public void RewardVideoBtnClick()
	{
		rewardVideoBtn.SetActive(false);
		AdmobManager.Instance.currentRewardVideoMode = AdmobManager.Instance.MODE_ADDCOIN;
		watchRewardVideoPanel.SetActive(true);
		// RandomRange with int arguments excludes the upper bound, so the reward is 40 to 99
		// coins.
		int coin = UnityEngine.Random.RandomRange(40, 100);
		AdmobManager.Instance.rewardValue = coin;
		rewardText.text = "Watch a short video to get " + coin + " coins?";
	}

	public void ClickYes()
	{
		watchRewardVideoPanel.SetActive(false);
		AdmobManager.Instance.ShowRewardVideo();
	}

	public void ClickNo()
	{
		watchRewardVideoPanel.SetActive(false);
	}
}
