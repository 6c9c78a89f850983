// Scene 0, the menu: the persistent singletons (DataScript, SoundManager, AdmobManager, GameService)
// and the menu UI, built from the game's own classes; buttons are named like the handlers they call.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Parts;

public static class MenuScene
{
    /// <summary>
    /// Character ids run from 0 to 39. The arena scene for character c is c + 1, so ChidoriScene
    /// (41) is the first id after them.
    /// </summary>
    public const int Characters = 40;
    public const int ChidoriScene = 41;
    /// <summary>
    /// The index order matters. BuyItem(0) is the first entry, BuyItem(1) the second, and indexes 2
    /// to 7 are the six coin packs on the buy-coin panel.
    /// </summary>
    public static readonly string[] ProductIds =
        { "remove_ads", "double_coin", "unlock_all", "coins_2000", "coins_5000", "coins_15000", "coins_40000", "coins_100000" };

    public static void Build()
    {
        // Persistent singletons, each in its own object; a reloaded menu's copies destroy themselves.
        DataScript data = Make("DataScript").AddComponent<DataScript>();
        data.numChar = Characters - 1; // ids 1..39 can be unlocked; 0 starts unlocked
        GameObject soundObj = Make("SoundManager");
        AudioSource music = soundObj.AddComponent<AudioSource>();
        music.clip = Host.Clip("music", 60);
        music.loop = true;
        SoundManager sound = soundObj.AddComponent<SoundManager>();
        // Reflection fills every public AudioClip field of SoundManager with a clip named after
        // that field, so a new clip field is picked up without changes here.
        foreach (FieldInfo f in typeof(SoundManager).GetFields())
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, Host.Clip(f.Name));
        AdmobManager admob = Make("AdmobManager").AddComponent<AdmobManager>();
        admob.rewardValue = 50;
        Make("GameService").AddComponent<GameService>().connectionCheckUrl = "http://127.0.0.1:9/";
        UnityIAP iap = Make("UnityIAP").AddComponent<UnityIAP>();
        // Clone gives the IAP component its own array, so writes to iap.idItem leave ProductIds
        // unchanged.
        iap.idItem = (string[])ProductIds.Clone();

        Transform canvas = Host.UI("MenuCanvas").transform;
        MenuScreenScript menu = canvas.gameObject.AddComponent<MenuScreenScript>();
        menu.menuCanvasAnimator = canvas.gameObject.AddComponent<Animator>();
        menu.tutorialLevel = 1;
        // This is the same constant that ArenaScene.Build maps to character 14.
        menu.chidorinSence = ChidoriScene;
        canvas.gameObject.AddComponent<CoinControl>().txt = new[] { Label("MenuCoin", canvas), Label("DailyCoin", canvas) };

        // Main panel.
        Transform main = Panel("MainPanel", canvas, true);
        menu.mainPanel = main.gameObject;
        MakeButton("OpenSelectCharPanel", main, menu.OpenSelectCharPanel);
        menu.dailyRewardButton = MakeButton("OpenDailyRewardWindown", main, menu.OpenDailyRewardWindown);
        menu.dailyRewardButton.gameObject.AddComponent<Animator>().enabled = false; // runs while a reward waits
        menu.dailyRewardButton.gameObject.AddComponent<DailyRewardButton>();
        MakeButton("OpenShop", main, menu.OpenShop);
        MakeButton("OpenSettingWinDown", main, menu.OpenSettingWinDown);
        MakeButton("ShowCredit", main, menu.ShowCredit);
        MakeButton("ShowTutorial", main, menu.ShowTutorial);
        MakeButton("Rate", main, menu.Rate);
        MakeButton("Like", main, menu.Like);
        MakeButton("UpdateCoin", main, menu.UpdateCoin);
        MakeButton("ShowStateNetworkPopup", main, menu.ShowStateNetworkPopup);
        MakeButton("OnOffRandomMode", main, menu.OnOffRandomMode);
        LeaderBoardButton board = Host.UI("LeaderBoard", main).AddComponent<LeaderBoardButton>();
        MakeButton(board.gameObject, board.Click);
        MusicButton musicButton = Host.UI("OnOffMusic", main).AddComponent<MusicButton>();
        musicButton.states = Sprites("music", 2);
        // The lambda swaps the button's sprite first and calls the menu handler second.
        // MusicButton and SoundButton each get two state sprites.
        MakeButton(musicButton.gameObject, () => { musicButton.Switch(); menu.OnOffMusic(); });
        SoundButton soundButton = Host.UI("OnOffSound", main).AddComponent<SoundButton>();
        soundButton.states = Sprites("sound", 2);
        MakeButton(soundButton.gameObject, () => { soundButton.Switch(); menu.OnOffSound(); });

        // The older picker: a sprite pair (unlocked, locked) per character 1..39 at odd ids.
        CharacterIconScript oldPicker = Host.UI("CharacterIcon", main).AddComponent<CharacterIconScript>();
        oldPicker.gameObject.AddComponent<Image>();
        // maxId is 2 × 39 + 1 = 79, so 80 sprites are loaded, indexed 0 to 79.
        oldPicker.maxId = 2 * (Characters - 1) + 1;
        oldPicker.character = Sprites("oldChar", oldPicker.maxId + 1);
        oldPicker.unlockButton = MakeButton("Unlock", main, oldPicker.Unlock);
        oldPicker.unlockButtonText = Label("UnlockText", oldPicker.unlockButton.transform);
        MakeButton("NextCharacter", main, oldPicker.NextCharacter);
        MakeButton("PreviousCharacter", main, oldPicker.PreviousCharacter);
        menu.characterIcon = oldPicker;

        LevelLoader loader = Host.UI("LevelLoader", main).AddComponent<LevelLoader>();
        // The loading panel is made with false, like the other panels that open later. Only the
        // main, shop and credit panels, among others, are made with true.
        Transform loading = Panel("LoadingPanel", canvas, false);
        loader.LoadingScene = loading.gameObject;
        loader.LoadingBar = Host.UI("LoadingBar", loading).AddComponent<Image>();
        MakeButton("LoadLevel", main, loader.LoadLevel);
        // LoadingController loads as soon as it starts: it waits on its own loading screen.
        Transform loadingScreen = Panel("LoadingScreen", canvas, false);
        loadingScreen.gameObject.AddComponent<LoadingController>().ContentLoading =
            Host.UI("LoadingContent", loadingScreen).AddComponent<Image>();

        // Daily reward: one claim button per day, live only on the day to claim.
        Transform daily = Panel("DailyRewardWindow", canvas, false);
        menu.dailyWindown = daily.gameObject;
        daily.gameObject.AddComponent<DailyRewardPanel>().rewardValue = Label("DailyRewardValue", daily);
        menu.dailyRewardClaimButtons = new Button[7];
        // Day d's button goes in slot d - 1, so day 1 is slot 0. All seven call GetDailyReward and
        // start non-interactable with their animators off.
        for (int d = 1; d <= 7; d++)
        {
            Button claim = MakeButton("DailyClaim" + d, daily, menu.GetDailyReward);
            claim.interactable = false;
            claim.gameObject.AddComponent<Animator>().enabled = false;
            menu.dailyRewardClaimButtons[d - 1] = claim;
        }
        Transform comeback = Panel("CombackPanel", canvas, false);
        menu.combackPanel = comeback.gameObject;
        MakeButton("CloseCombackPanel", comeback, menu.CloseCombackPanel);

        // Shop: the window slides in by the canvas animator; ShopPanel holds the items, the buy-coin
        // panel replaces it.
        Transform shop = Panel("ShopWindow", canvas, true);
        menu.shopWindow = shop.gameObject;
        MakeButton("CloseShop", shop, menu.CloseShop);
        Transform shopPanelT = Panel("ShopPanel", shop, true);
        ShopPanel shopPanel = shopPanelT.gameObject.AddComponent<ShopPanel>();
        shopPanel.coin = Label("ShopPanelCoin", shopPanelT);
        // numPlayToShowRatePanel is 3.
        shopPanel.numPlayToShowRatePanel = 3;
        Transform mainShop = Panel("MainShop", shopPanelT, true);
        menu.mainShop = mainShop.gameObject;
        menu.currentCoin = Label("ShopCoin", mainShop);
        menu.currentKunai = Label("ShopKunai", mainShop);
        menu.currentItemLife = Label("ItemLife", mainShop);
        menu.currentItemMana = Label("ItemMana", mainShop);
        MakeButton("BuyKunai", mainShop, menu.BuyKunai);
        MakeButton("BuyHealth", mainShop, menu.BuyHealth);
        MakeButton("BuyMana", mainShop, menu.BuyMana);
        UpgradeHealth upgrade = Host.UI("UpgradeHealth", mainShop).AddComponent<UpgradeHealth>();
        upgrade.sprites = Sprites("health", 5); // health 2..6
        upgrade.image = Host.UI("HealthImage", upgrade.transform).AddComponent<Image>();
        upgrade.priceText = Label("LifePrice", upgrade.transform);
        upgrade.healthText = Label("HealthLevel", upgrade.transform);
        upgrade.upgradeButton = MakeButton("BuyLife", upgrade.transform, menu.BuyLife);
        menu.freeBtn = MakeButton("FreeCoinBtnClick", shopPanelT, menu.FreeCoinBtnClick).gameObject;
        menu.buyCoinBtn = MakeButton("ShowBuyCoinPanel", shopPanelT, shopPanel.ShowBuyCoinPanel).gameObject;
        // Indexes 0 and 1 match the first two entries of ProductIds. The remove-ads button object
        // is shared with iap.removeAdsButton.
        menu.removeAdsButton = MakeButton("BuyItem0", shopPanelT, () => iap.BuyItem(0));
        menu.doubleCoinButton = MakeButton("BuyItem1", shopPanelT, () => iap.BuyItem(1));
        iap.removeAdsButton = menu.removeAdsButton.gameObject;
        shopPanel.rewardVideoBtn = MakeButton("RewardVideoBtnClick", shopPanelT, shopPanel.RewardVideoBtnClick).gameObject;
        // The shop's reward-video button starts inactive, like the game-over one.
        shopPanel.rewardVideoBtn.SetActive(false);
        shopPanel.ratePanel = Panel("RatePanel", shopPanelT, false).gameObject;
        Transform watch = Panel("WatchRewardVideoPanel", shopPanelT, false);
        shopPanel.watchRewardVideoPanel = watch.gameObject;
        shopPanel.rewardText = Label("RewardText", watch);
        MakeButton("ClickYes", watch, shopPanel.ClickYes);
        MakeButton("ClickNo", watch, shopPanel.ClickNo);

        Transform free = Panel("FreeCoinPanel", shopPanelT, false);
        menu.freeCoinPanel = free.gameObject;
        FreeCoinPanel freeCoin = free.gameObject.AddComponent<FreeCoinPanel>();
        freeCoin.rateCoinTxt = Label("RateCoin", free);
        freeCoin.likeCoinTxt = Label("LikeCoin", free);
        freeCoin.fanpageUrl = "https://www.facebook.com/example-ninja-game-page/";
        freeCoin.appUrl = "https://play.google.com/store/apps/details?id=com.example.ninjagame";
        freeCoin.saiyanGameLink = "https://play.google.com/store/apps/details?id=com.example.saiyan";
        freeCoin.likeReward = 200;
        freeCoin.rateReward = 300;
        freeCoin.watchBtn = MakeButton("RewardBtnClick", free, freeCoin.RewardBtnClick);
        MakeButton("LikeBtnClick", free, freeCoin.LikeBtnClick);
        MakeButton("RateBtnClick", free, freeCoin.RateBtnClick);
        MakeButton("DownloadSaiyanGame", free, freeCoin.DownloadSaiyanGame);
        MakeButton("CloseFreeCoinPanel", free, menu.CloseFreeCoinPanel);

        // BuyCoinPanel is a child of the shop window rather than of ShopPanel, so it can take
        // ShopPanel's place.
        Transform buyCoin = Panel("BuyCoinPanel", shop, false);
        menu.scrollBuyCoinPanel = shopPanel.buyCoinPanel = buyCoin.gameObject;
        // i runs from 2 to 7, giving six buttons, BuyItem2 to BuyItem7.
        for (int i = 2; i < ProductIds.Length; i++)
        {
            // Copying i into a local gives each lambda its own index. Without the copy, every
            // button would capture the shared loop variable and buy the same item.
            int index = i;
            MakeButton("BuyItem" + i, buyCoin, () => iap.BuyItem(index));
        }
        MakeButton("HideBuyCoinPanel", buyCoin, shopPanel.HideBuyCoinPanel);

        // Settings, credits, tutorial, quit.
        Transform settings = Panel("SettingWindow", canvas, false);
        menu.settingWindow = settings.gameObject;
        menu.togleSound = MakeToggle("SoundToggle", settings, menu.TogleSound);
        menu.togleMusic = MakeToggle("MusicToggle", settings, menu.TogleMusic);
        menu.togleMode = MakeToggle("ModeToggle", settings, menu.TogleMode);
        MakeButton("CloseSettingWindown", settings, menu.CloseSettingWindown);
        Transform credit = Panel("CreditPanel", canvas, true);
        menu.creditPanel = credit.gameObject;
        MakeButton("CloseCreditPanel", credit, menu.CloseCreditPanel);
        Transform tutorial = Panel("TutorialPanel", canvas, true);
        MakeButton("CloseTutorial", tutorial, menu.CloseTutorial);
        MakeButton("PlayTutorial", tutorial, menu.PlayTutorial);
        Transform quit = Popup("QuitPanel", canvas);
        menu.quitPanel = quit.gameObject;
        MakeButton("Quit", quit, menu.Quit);
        MakeButton("CancelQuit", quit, menu.CancelQuit);

        // Character selection: the grid (CharacterSelection + CharIcon) and the scroll strip.
        Transform select = Panel("SelectCharPanel", canvas, false);
        menu.selectCharPanel = select.gameObject;
        CharacterSelection selection = select.gameObject.AddComponent<CharacterSelection>();
        // The grid's maxId is 39. The sprite arrays, icons and scroll entries all hold 40 entries
        // indexed by character id.
        selection.maxId = Characters - 1;
        selection.characterSprites = Sprites("char", Characters);
        selection.currentCharacter = Host.UI("CurrentCharacter", select).AddComponent<Image>();
        selection.character = new CharIcon[Characters];
        ScrollCharSelect scroll = Host.UI("ScrollCharSelect", select).AddComponent<ScrollCharSelect>();
        scroll.scrollSelectChar = scroll.gameObject.AddComponent<ScrollRect>();
        scroll.characters = new GameObject[Characters];
        scroll.availableSprites = Sprites("charOn", Characters);
        scroll.disableSprites = Sprites("charOff", Characters);
        for (int i = 0; i < Characters; i++)
        {
            // The id is copied into a local for the same closure reason as the buy-coin loop.
            int id = i;
            CharIcon icon = Host.UI("CharIcon" + i, select).AddComponent<CharIcon>();
            MakeButton(icon.gameObject, icon.Click);
            icon.charId = i;
            icon.charIcon = Host.UI("Icon", icon.transform).AddComponent<Image>();
            icon.priceTxt = Label("Price", icon.transform);
            icon.lockBtn = Host.UI("Lock", icon.transform);
            icon.highlightColor = Color.green;
            icon.normalColor = Color.white;
            selection.character[i] = icon;
            scroll.characters[i] = MakeButton("SelectCharacter" + i, scroll.transform, () => scroll.SelectCharacter(id)).gameObject;
        }
        MakeButton("Play", select, selection.Play);
        MakeButton("CloseSelectCharPanel", select, menu.CloseSelectCharPanel);

        Transform skill = Popup("SelectSkillPanel", canvas);
        menu.selectSkillPanel = skill.gameObject;
        MakeButton("PlayAsRinneganSasuke", skill, menu.PlayAsRinneganSasuke);
        MakeButton("PlayAsChidoriSasuke", skill, menu.PlayAsChidoriSasuke);
        MakeButton("CloseSelectSkillPanel", skill, menu.CloseSelectSkillPanel);
        Transform network = Popup("StateNetworkPopup", canvas);
        menu.stateNetworkPopup = network.gameObject;
        MakeButton("HideStateNetworkPopup", network, menu.HideStateNetworkPopup);
        Transform storeError = Popup("ConnectStoreErrPopup", canvas);
        menu.connectStoreErrPopup = storeError.gameObject;
        MakeButton("HideConnectError", storeError, menu.HideConnectError);
    }

    // A popup comes to the front when it opens.
    static Transform Popup(string name, Transform parent)
    {
        Transform popup = Panel(name, parent, false);
        // A popup is a hidden panel that also carries MoveToFirstScript.
        popup.gameObject.AddComponent<MoveToFirstScript>();
        return popup;
    }

    static Toggle MakeToggle(string name, Transform parent, Action onChange)
    {
        Toggle toggle = Host.UI(name, parent).AddComponent<Toggle>();
        toggle.isOn = true; // on, as MenuScreenScript.Awake expects; the handler is wired after
        // The toggle's new value is dropped, because onChange takes no argument.
        toggle.onValueChanged.AddListener(v => onChange());
        return toggle;
    }
}
