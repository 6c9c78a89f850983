/*
 * Controls the main menu. It opens and closes panels, plays click and reward sounds, and passes
 * shop and setting actions to DataScript and SoundManager. A static Instance set in Awake lets
 * other menu scripts call it, and Awake also matches the three setting toggles to saved settings.
 * canExit decides what Escape does: when true it opens the quit prompt and hides the main panels.
 * When false, it closes the in-app purchase panel if ShopPanel reports it open. Several panels
 * clear canExit when opened and set it again when closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuScreenScript : MonoBehaviour {
	public CharacterIconScript characterIcon;
	public Animator menuCanvasAnimator;
    public GameObject dailyWindown;
    public GameObject shopWindow;
	public GameObject combackPanel;
	public GameObject creditPanel;
	public GameObject quitPanel;
    public GameObject mainShop;
	public GameObject settingWindow;
	public GameObject selectCharPanel;
	public GameObject mainPanel;
    public GameObject scrollBuyCoinPanel;
    public GameObject freeCoinPanel;
    public GameObject freeBtn;
    public GameObject buyCoinBtn;
	public Button[] dailyRewardClaimButtons;
	public Button dailyRewardButton;
    public Button removeAdsButton;
    public Button doubleCoinButton;
	public Text currentCoin;
	public Text currentKunai;
    public Text currentItemLife;
    public Text currentItemMana;
    public static MenuScreenScript Instance;
    public bool canExit=true;
    public GameObject selectSkillPanel;
    public GameObject stateNetworkPopup;
    public int tutorialLevel;
    public Toggle togleSound;
    public Toggle togleMusic;
    public Toggle togleMode;
    public int chidorinSence;
    public GameObject connectStoreErrPopup;
    void Awake()
    {
        Instance = this;
    // Only the off case is applied; a toggle whose setting is enabled keeps the state the scene
    // gave it.
    if (!DataScript.Instance.IsSoundEnable())
    {
      togleSound.isOn = false;
    }
    if (!DataScript.Instance.IsMusicEnable())
    {
      togleMusic.isOn = false;
    }
    if (!DataScript.Instance.GetRandomMode())
    {
      togleMode.isOn = false;
    }

  }

    public void TogleSound()
    {
    if (togleSound.isOn)
    {
      SoundManager.Instance.TurnOnSound();
    }
    else
    {
      SoundManager.Instance.TurnOffSound();
    }

  }

    public void TogleMusic()
    {
    if (togleMusic.isOn)
    {
            SoundManager.Instance.MakeClickSound();
      SoundManager.Instance.TurnOnMusic();
    }
    else
    {
      SoundManager.Instance.TurnOffMusic();
    }

  }

    public void TogleMode()
    {
    if (togleMode.isOn)
    {
      DataScript.Instance.TurnOnRandomMode();
            SoundManager.Instance.MakeClickSound();
    }
    else
    {
      DataScript.Instance.TurnOffRandomMode();
    }

  }

  public void Play()
	{
		
	}
	public void OpenSelectCharPanel()
	{
        SoundManager.Instance.MakeClickSound();
		selectCharPanel.SetActive(true);
        canExit = false;
	}
	public void CloseSelectCharPanel()
	{
		selectCharPanel.SetActive(false);
        canExit = true;
    }

	// Use this for initialization
	void Start () {
		// When a reward is due, only today's claim button, at index day minus one, becomes
		// clickable and animated; day 1 uses dailyRewardClaimButtons[0]. The day must lie between
		// 1 and the array length.
		if (DataScript.Instance.CanGetReward())
		{
			int currentDay = DataScript.Instance.GetCurrentDayReward();
			dailyRewardClaimButtons[currentDay-1].interactable = true;
			dailyRewardClaimButtons[currentDay-1].GetComponent<Animator>().enabled = true;
			dailyRewardButton.interactable = true;
			// SendMessage reaches any component on the button's GameObject that has an
			// EnableAnimator method.
			dailyRewardButton.SendMessage("EnableAnimator");
		}
		else
		{
			dailyRewardButton.interactable = false;
			dailyRewardButton.SendMessage("DisableAnimator");
		}
        // Item counts are read once here; OpenShop, BuyHealth and BuyMana write them again later.
        currentItemLife.text = DataScript.Instance.GetNumItemHealth() + "";
        currentItemMana.text = DataScript.Instance.GetNumItemMana() + "";
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (canExit == true)
            {
                quitPanel.SetActive(true);
                mainPanel.SetActive(false);
                shopWindow.SetActive(false);
                creditPanel.SetActive(false);
                mainShop.SetActive(false);
            }
            else if (ShopPanel.Instance.isOpenInappPurchasesPanel == true)
            {
                ShopPanel.Instance.HideBuyCoinPanel();
            }
        }
    }

    public void Quit()
	{
        AdmobManager.Instance.DestroyBanner();
		Application.Quit();
	}
	/// <summary>
	/// Undoes the Escape handler in Update: hides the quit prompt and turns back on the four panels
	/// it hid.
	/// </summary>
	public void CancelQuit()
	{
		quitPanel.SetActive(false);
		mainPanel.SetActive(true);
        shopWindow.SetActive(true);
		creditPanel.SetActive(true);
        mainShop.SetActive(true);
	}
	public void OpenSettingWinDown()
	{
        SoundManager.Instance.MakeClickSound();
		settingWindow.SetActive (true);
		mainPanel.SetActive (false);
	}
	public void CloseSettingWindown()
	{
        SoundManager.Instance.MakeClickSound();
        settingWindow.SetActive (false);
		mainPanel.SetActive (true);
	}
	public void CloseCreditPanel()
	{
        SoundManager.Instance.MakeClickSound();
        // Play starts the named Animator state. The credit, shop and tutorial panels are shown and
        // hidden through these states, not through SetActive.
        menuCanvasAnimator.Play("CloseCredit");
	}
	public void ShowCredit()
	{
		menuCanvasAnimator.Play("OpenCredit");
	}
	public void OpenDailyRewardWindown()
	{
        SoundManager.Instance.MakeClickSound();
        dailyWindown.SetActive (true);
		mainPanel.SetActive (false);
        DisableCanExit();
    }

	
	/// <summary>
	/// Both the claim button index and the coin amount use the day read at the start, before
	/// DataScript.Instance.GetDailyReward() is called.
	/// </summary>
	public void GetDailyReward()
	{
        SoundManager.Instance.MakeCongratuationSound();
        int currentDay = DataScript.Instance.GetCurrentDayReward();
		dailyRewardClaimButtons[currentDay - 1].interactable = false;
		dailyRewardClaimButtons[currentDay - 1].GetComponent<Animator>().enabled = false;
		dailyRewardButton.interactable = false;
		dailyRewardButton.GetComponent<Animator>().enabled = false;
		
		DataScript.Instance.AddCoin(DataScript.Instance.GetDailyRewardCoin(currentDay));
		DataScript.Instance.GetDailyReward();
		dailyWindown.SetActive (false);
		// The daily window gives way to the comeback panel, and CloseCombackPanel then restores
		// the main panel and canExit.
		combackPanel.SetActive (true);
	}
	public void CloseCombackPanel()
	{
        SoundManager.Instance.MakeClickSound();
        combackPanel.SetActive (false);
		mainPanel.SetActive (true);
        SetCanExit();
    }
	/// <summary>
	/// All four shop labels are read again from DataScript before the open animation, so the shop
	/// shows current values.
	/// </summary>
	public void OpenShop()
	{
        SoundManager.Instance.MakeClickSound();
        currentCoin.text = DataScript.Instance.GetCoin()+"";
		currentKunai.text = DataScript.Instance.GetKunai()+"";
        currentItemLife.text = DataScript.Instance.GetNumItemHealth() + "";
        currentItemMana.text = DataScript.Instance.GetNumItemMana() + "";
        menuCanvasAnimator.Play("OpenShop");
	}
	public void BuyKunai()
	{
		// Kunai cost a fixed 100 coins for 10. For example, 250 coins and 3 kunai become 150 coins
		// and 13 kunai.
		int kunaiPrice = 100, currentCoinValue = DataScript.Instance.GetCoin(), currentKunaiValue = DataScript.Instance.GetKunai();
		if (currentCoinValue>=kunaiPrice)
		{
			currentCoinValue-=kunaiPrice ;
			currentKunaiValue+=10;
			DataScript.Instance.SetCoin(currentCoinValue);
			DataScript.Instance.SetKunai(currentKunaiValue);
            SoundManager.Instance.MakeKunaiSound();
		}
        else
        {
            SoundManager.Instance.MakeClickSound();
        }
        // Labels are written in both branches; after a failed purchase they show the unchanged
        // values read above.
        currentCoin.text = currentCoinValue + "";
		currentKunai.text = currentKunaiValue + "";
	}

    /// <summary>
    /// The price is read before BuyUpgradeHealth is called, and that price is what gets deducted.
    /// UpgradeHealth's price and sprite are then redrawn at once.
    /// </summary>
    public void BuyLife()
    {
        int currentCoinValue = DataScript.Instance.GetCoin();
        int lifePrice = DataScript.Instance.GetLifePrice();
        if (currentCoinValue>=lifePrice)
        {
            SoundManager.Instance.MakeHealthSound();
            currentCoinValue -= lifePrice;
            DataScript.Instance.BuyUpgradeHealth();
            DataScript.Instance.SetCoin(currentCoinValue);
            UpgradeHealth.Instance.SetPrice();
            UpgradeHealth.Instance.SetSprite();
        }
        else
        {
            SoundManager.Instance.MakeClickSound();
        }
        currentCoin.text = currentCoinValue + "";
    }

    /// <summary>
    /// The purchase itself is left to DataScript.BuyItemHealth; this method only redraws the count
    /// afterwards.
    /// </summary>
    public void BuyHealth()
    {
        DataScript.Instance.BuyItemHealth();
        currentItemLife.text = DataScript.Instance.GetNumItemHealth() + "";
    }

    public void BuyMana()
    {
        DataScript.Instance.BuyItemMana();
        currentItemMana.text = DataScript.Instance.GetNumItemMana() + "";
    }

    public void CloseShop()
	{
        SoundManager.Instance.MakeClickSound();
        menuCanvasAnimator.Play("CloseShop");
	}

    /// <summary>
    /// These three hand the switch to SoundManager or DataScript. The Togle methods above instead
    /// apply a state read from the toggles.
    /// </summary>
    public void OnOffMusic()
    {
        SoundManager.Instance.OnOffMusic();
    }

    public void OnOffSound()
    {
        SoundManager.Instance.OnOffSound();
    }

    public void OnOffRandomMode()
    {
        DataScript.Instance.OnOffRandomMode();
    }

	public void UpdateCoin()
	{
		currentCoin.text = DataScript.Instance.GetCoin()+"";
	}

	public void Rate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.ninjagame");
	}
	public void Like()
	{
		Application.OpenURL("https://www.facebook.com/example-ninja-game-page/");
	}
    public void ShowTutorial()
    {
        SoundManager.Instance.MakeClickSound();
        menuCanvasAnimator.Play("OpenTutorial");
    }

    public void CloseTutorial()
    {
        SoundManager.Instance.MakeClickSound();
        menuCanvasAnimator.Play("CloseTutorial");
    }

    public void DisableCanExit()
    {
        canExit = false;
    }

    public void SetCanExit()
    {
        canExit = true;
    }

    /// <summary>
    /// Loads build scene 34 directly, whereas PlayAsChidoriSasuke loads the scene index set in
    /// chidorinSence.
    /// </summary>
    public void PlayAsRinneganSasuke()
    {
        SoundManager.Instance.MakeClickSound();
        Application.LoadLevel(34);
    }

    public void PlayAsChidoriSasuke()
    {
        SoundManager.Instance.MakeClickSound();
        Application.LoadLevel(chidorinSence);
    }

    /// <summary>
    /// CharacterSelection.Play opens this panel, instead of loading a scene, when the chosen id is
    /// 33.
    /// </summary>
    public void ShowSelectSkillPanel()
    {
        selectSkillPanel.SetActive(true);
    }

    public void CloseSelectSkillPanel()
    {
        SoundManager.Instance.MakeClickSound();
        selectSkillPanel.SetActive(false);
    }

    public void ShowStateNetworkPopup()
    {
        stateNetworkPopup.SetActive(true);
    }
    public void HideStateNetworkPopup()
    {
        SoundManager.Instance.MakeClickSound();
        stateNetworkPopup.SetActive(false);
    }

    public void PlayTutorial()
    {
        Application.LoadLevel(tutorialLevel);
    }

    /// <summary>
    /// Hides the other shop controls and blocks the Escape quit prompt while the free coin panel
    /// shows; CloseFreeCoinPanel restores exactly these.
    /// </summary>
    public void FreeCoinBtnClick()
    {
        freeCoinPanel.SetActive(true);
        freeBtn.SetActive(false);
        mainShop.SetActive(false);
        removeAdsButton.gameObject.SetActive(false);
        buyCoinBtn.SetActive(false);
        canExit = false;
    }

    public void CloseFreeCoinPanel()
    {
        freeCoinPanel.SetActive(false);
        freeBtn.SetActive(true);
        mainShop.SetActive(true);
        removeAdsButton.gameObject.SetActive(true);
        buyCoinBtn.SetActive(true);
        canExit = true;
        SoundManager.Instance.MakeClickSound() ;
    }
    public void ShowConnectError()
    {
        connectStoreErrPopup.SetActive(true);
    }
    public void HideConnectError()
    {
        connectStoreErrPopup.SetActive(false);
    }
}
