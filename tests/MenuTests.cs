// The menu (scene 0) as the example builds it: its screens through clicks, keys and frames, then the
// rules they rest on (prices, unlocks, daily reward dates, ads spacing, store purchases).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts a fresh game on its own temporary prefs file and steps one frame before acting.
/// Dispose fails the test if any logged line mentions NullReferenceException, so a null error that
/// a script only logs still counts as a failure. The finally block deletes the prefs file even when
/// that check throws.
/// </summary>
public class MenuTests : IDisposable
{
    /// <summary>
    /// A new Guid per test instance gives every test its own save file, so saved coins, unlocks and
    /// claim dates never carry from one test into the next.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), "menu-" + Guid.NewGuid().ToString("N") + ".prefs");

    public MenuTests()
    {
        Game.Start(prefs);
        Host.Step();
    }

    public void Dispose()
    {
        try { Assert.DoesNotContain(Host.LogLines, l => l.Contains("NullReferenceException")); }
        finally { File.Delete(prefs); }
    }

    static DataScript Data => DataScript.Instance;
    static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    static string Text(string name) => Get<Text>(name).text;
    static string[] Texts(params string[] names) => names.Select(Text).ToArray();
    static bool Active(string name) => Host.Find(name).activeInHierarchy;
    /// <summary>
    /// The click must succeed, so a hidden or non-interactable button fails the test at once; tests
    /// that expect a refused click call Host.Click directly. The step after it lets the click's
    /// effects show before the next assertion.
    /// </summary>
    static void Click(string name) { Assert.True(Host.Click(name), "click " + name); Host.Step(); }
    static void Escape() { Host.Key(KeyCode.Escape); Host.Step(); }
    /// <summary>
    /// The first-launch test shows that the singletons are new objects after this, with values read
    /// back from what was saved, so it checks persistence rather than in-memory state.
    /// </summary>
    static void Relaunch() { Host.Restart(); Host.LoadScene(0); Host.Step(); }
    /// <summary>
    /// Stores now plus daysFromToday as the last claim date, split into day, month and year; for
    /// example, -1 records yesterday, which makes the next launch a new day.
    /// </summary>
    static void SetLastClaim(int daysFromToday)
    {
        DateTime d = DateTime.Now.AddDays(daysFromToday);
        Data.SetTime(d.Day, d.Month, d.Year);
    }
    /// <summary>
    /// Builds a consumable product from the id at idItem[index] and calls ProcessPurchase directly,
    /// so the grant logic runs without any store round trip; the caller gets the processing result.
    /// </summary>
    static PurchaseProcessingResult Purchase(int index)
    {
        UnityIAP iap = Get<UnityIAP>("UnityIAP");
        return iap.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(iap.idItem[index], ProductType.Consumable))));
    }
    /// <summary>
    /// Reads a private instance field of AdmobManager by name; reflection gives null when no field
    /// has that name.
    /// </summary>
    static FieldInfo AdsField(string name) => typeof(AdmobManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
    // AdmobManager spaces interstitials by the wall clock: move its last show back instead of waiting.
    static void AdClockBack(double seconds)
    {
        FieldInfo last = AdsField("lastTime");
        // Subtracts the seconds from the stored DateTime and writes it back; for example,
        // AdClockBack(31) makes the last show 31 seconds older, which is past the 30-second
        // spacing.
        last.SetValue(AdmobManager.Instance, ((DateTime)last.GetValue(AdmobManager.Instance)).AddSeconds(-seconds));
    }

    [Fact]
    public void FirstLaunch_DefaultsSavedAndRestored_SingletonsSurviveReload()
    {
        DataScript data = Data;
        Assert.Equal(new[] { 3000, 10, 3, 1, 1 },
            new[] { data.GetCoin(), data.GetKunai(), data.GetHealth(), data.GetNumItemHealth(), data.GetNumItemMana() });
        Assert.True(data.IsUnlocked(0));
        Assert.All(Enumerable.Range(1, 39), id => Assert.False(data.IsUnlocked(id)));
        MonoBehaviour[] kept = { data, SoundManager.Instance, AdmobManager.Instance, GameService.Instance };
        Click("BuyKunai");
        Click("LeaderBoard"); // shows the leaderboard, the progress stays

        // Reloading the menu in the same run must bring back the very same four singleton objects,
        // and only one holder of each may remain, so the copies in the reloaded scene must be
        // gone.
        Host.LoadScene(0);
        Host.Step();
        Assert.Equal(kept, new MonoBehaviour[] { Data, SoundManager.Instance, AdmobManager.Instance, GameService.Instance });
        Assert.Equal(4, Host.All.Count(o => o.GetComponent<DataScript>() != null || o.GetComponent<SoundManager>() != null
            || o.GetComponent<AdmobManager>() != null || o.GetComponent<GameService>() != null));

        // After a relaunch the values come from the saved prefs. One kunai purchase costs 100
        // coins for 10 kunai, so 3000 and 10 become 2900 and 20, while health stays at 3.
        Relaunch();
        Assert.NotSame(data, Data);
        Assert.Equal((2900, 20, 3), (Data.GetCoin(), Data.GetKunai(), Data.GetHealth()));
    }

    // A reloaded menu's duplicate DataScript writes no first-launch defaults over a wipe of the prefs.
    [Fact]
    public void Engine_ADuplicateDestroyedInItsAwakeGetsNoStart()
    {
        // This wipes only the in-memory values, and the file is rewritten only on Save. Zero
        // kunai, zero health items and a locked character 0 after the reload mean that nothing
        // wrote the first-launch defaults again.
        PlayerPrefs.DeleteAll();
        Host.LoadScene(0);
        Host.Step();
        Assert.Equal((0, 0, false), (Data.GetKunai(), Data.GetNumItemHealth(), Data.IsUnlocked(0)));
    }

    [Fact]
    public void DailyReward_NewDayButtonsLive_ClaimPaysOnce()
    {
        Button open = Get<Button>("OpenDailyRewardWindown");
        Assert.True(open.interactable && open.GetComponent<Animator>().enabled);
        Click("OpenDailyRewardWindown");
        Assert.True(Get<Button>("DailyClaim1").interactable && Get<Animator>("DailyClaim1").enabled);
        Assert.False(Get<Button>("DailyClaim2").interactable);

        // The day-1 claim pays 100 coins (3000 to 3100) and moves the current reward day to 2.
        Click("DailyClaim1");
        Assert.Equal((3100, 2), (Data.GetCoin(), Data.GetCurrentDayReward()));
        Assert.True(Active("CombackPanel"));
        Click("CloseCombackPanel");

        // On a reload the same day the open button is no longer interactable, so Host.Click
        // reports false and no second payment is made.
        Host.LoadScene(0); // same day
        Host.Step();
        Assert.False(Get<Button>("OpenDailyRewardWindown").interactable);
        Assert.False(Host.Click("OpenDailyRewardWindown"));
        Assert.Equal(3100, Data.GetCoin());
    }

    [Fact]
    public void Shop_BuysKunaiLifeAndItems_LabelsFollow()
    {
        Click("OpenShop");
        Assert.True(Get<Animator>("MenuCanvas").GetCurrentAnimatorStateInfo(0).IsName("OpenShop"));
        Assert.Equal(new[] { "3000", "10", "1", "1" }, Texts("ShopCoin", "ShopKunai", "ItemLife", "ItemMana"));
        Click("BuyKunai");
        Assert.Equal((2900, 20), (Data.GetCoin(), Data.GetKunai()));
        // At health 3 the life upgrade costs 1500 (2900 to 1400), and the label then shows 3000 as
        // the next price.
        Click("BuyLife"); // health 3 -> 4 for 1500
        Assert.Equal((1400, 4), (Data.GetCoin(), Data.GetHealth()));
        Assert.Equal(new[] { "1400", "3000", "4/6" }, Texts("ShopCoin", "LifePrice", "HealthLevel"));
        Assert.Same(Get<UpgradeHealth>("UpgradeHealth").sprites[2], Get<Image>("HealthImage").sprite);
        // Four health-item buys and one mana buy cost 500 in all (1400 to 900). The fifth health
        // buy is refused even though far more than one item's price is still in hand, so five
        // health items is a count limit, not a matter of coins.
        for (int i = 0; i < 5; i++) Click("BuyHealth"); // 1 -> 5, the fifth refused
        Click("BuyMana");
        Assert.Equal((5, 2, 900), (Data.GetNumItemHealth(), Data.GetNumItemMana(), Data.GetCoin()));
        Assert.Equal(new[] { "5", "2" }, Texts("ItemLife", "ItemMana"));

        // With 99 coins every purchase is refused and kunai, mana and health stay as they were.
        // All four coin labels still show the 99 that was set directly, after the clicks.
        Data.SetCoin(99);
        Click("BuyKunai");
        Click("BuyMana");
        Click("BuyLife");
        Assert.Equal((99, 20, 2, 4), (Data.GetCoin(), Data.GetKunai(), Data.GetNumItemMana(), Data.GetHealth()));
        Assert.Equal(new[] { "99", "99", "99", "20" }, Texts("MenuCoin", "ShopPanelCoin", "ShopCoin", "ShopKunai"));
    }

    [Fact]
    public void Settings_TogglesStoredAndReadBack_MusicAndSoundOff()
    {
        Click("OpenSettingWinDown");
        Assert.Contains(Host.PlayedClips, c => c.name == "click");
        // This turns sound and music off and random mode on. The SoundManager's AudioSource is
        // disabled right away, not only after a restart.
        Click("SoundToggle");
        Click("MusicToggle");
        Click("ModeToggle");
        Assert.False(Get<AudioSource>("SoundManager").enabled);

        Relaunch();
        Assert.Equal(new[] { false, false, true },
            new[] { Get<Toggle>("SoundToggle").isOn, Get<Toggle>("MusicToggle").isOn, Get<Toggle>("ModeToggle").isOn });
        Assert.True(Data.GetRandomMode());
        Assert.False(Get<AudioSource>("SoundManager").enabled);
        // With sound off, neither opening the shop nor buying adds a played clip.
        int played = Host.PlayedClips.Count;
        Click("OpenShop");
        Click("BuyKunai");
        Assert.Equal(played, Host.PlayedClips.Count);
    }

    [Fact]
    public void CharacterGrid_BuySelectRefuse_PlayLoadsIdPlusOne_Id33OpensSkillPanel()
    {
        Click("OpenSelectCharPanel");
        Host.Key(KeyCode.A); // no key erases the progress
        Host.Step();
        // Character 7 costs exactly the starting 3000 coins, so buying it leaves 0 coins and hides
        // its lock button.
        Click("CharIcon7"); // 3000: all the coins
        Assert.Equal(0, Data.GetCoin());
        Assert.True(Data.IsUnlocked(7));
        Assert.False(Get<CharIcon>("CharIcon7").lockBtn.activeSelf);
        // Character 1 costs 1500, which 0 coins cannot cover, so it stays locked and the selection
        // stays on 7.
        Click("CharIcon1"); // 1500: refused
        Assert.False(Data.IsUnlocked(1));
        Assert.Equal(7, Get<CharacterSelection>("SelectCharPanel").currentId);
        Click("CharIcon0");
        Assert.Equal(0, Get<CharacterSelection>("SelectCharPanel").currentId);
        Assert.Equal(Get<CharIcon>("CharIcon0").highlightColor, Get<Image>("CharIcon0").color);
        Assert.Equal(Get<CharIcon>("CharIcon7").normalColor, Get<Image>("CharIcon7").color);
        Click("CharIcon7");
        // Play loads the scene whose number is the character id plus one, so character 7 loads
        // scene 8.
        Click("Play");
        Assert.Equal((7, 8), (Data.GetCurrentId(), Host.Scene));

        // With 50000 coins character 33 can be bought. Its Play keeps the menu (scene 0) and opens
        // the skill panel instead of loading scene 34.
        Data.SetCoin(50000);
        Host.LoadScene(0);
        Host.Step();
        Click("OpenSelectCharPanel");
        Click("CharIcon33");
        Click("Play");
        Assert.Equal((33, 0), (Data.GetCurrentId(), Host.Scene));
        Assert.True(Active("SelectSkillPanel"));
        Click("CloseSelectSkillPanel");
        Assert.False(Active("SelectSkillPanel"));
        Click("Play");
        Click("PlayAsChidoriSasuke");
        Assert.Equal(MenuScene.ChidoriScene, Host.Scene);
        Assert.NotNull(ArenaScene.Player.GetComponent<KakashiSkill>()); // Chidori Sasuke's chidori
    }

    [Fact]
    public void OldPicker_StartsOnTheUnlockedCharacter0_NextUnlockPrevious()
    {
        CharacterIconScript picker = Get<CharacterIconScript>("CharacterIcon");
        Assert.Equal((Data.getCharacterName(0), false), (Text("UnlockText"), Get<Button>("Unlock").interactable));
        Click("NextCharacter");
        // The integer division rounds down, so currentId 1 and 2 both give slot 1 and currentId 3
        // gives slot 2.
        int slot = (picker.currentId + 1) / 2;
        Assert.Equal(Data.GetCoinToUnlock(slot) + "", Text("UnlockText"));
        Click("Unlock");
        Assert.Equal(3000 - Data.GetCoinToUnlock(slot), Data.GetCoin());
        Assert.True(Data.IsUnlocked(slot));
        Assert.Equal(Data.getCharacterName(slot), Text("UnlockText"));
        Assert.Same(picker.character[picker.currentId], Get<Image>("CharacterIcon").sprite);
        Assert.False(Get<Button>("Unlock").interactable);

        // A locked slot again shows its price. Its icon is the entry after currentId, while the
        // unlocked slot showed the entry at currentId itself.
        Click("PreviousCharacter");
        int previous = (picker.currentId + 1) / 2;
        Assert.NotEqual(slot, previous);
        Assert.Equal(Data.GetCoinToUnlock(previous) + "", Text("UnlockText"));
        Assert.Same(picker.character[picker.currentId + 1], Get<Image>("CharacterIcon").sprite);
    }

    [Fact]
    public void FreeCoins_LikeAndRatePayOnce_RewardVideosThroughAdsStandIn()
    {
        Click("OpenShop");
        Click("FreeCoinBtnClick");
        Assert.False(Active("MainShop"));
        // Like pays 200 and Rate pays 300, each only once, yet every one of the four clicks still
        // opens a URL.
        Click("LikeBtnClick");
        Click("LikeBtnClick");
        Click("RateBtnClick");
        Click("RateBtnClick");
        Assert.Equal(3000 + 200 + 300, Data.GetCoin());
        Assert.Equal(new[] { "Received", "Received" }, Texts("LikeCoin", "RateCoin"));
        Assert.Equal(4, Host.OpenedUrls.Count);

        // The reward button pays rewardValue once and then disables itself.
        Click("RewardBtnClick");
        Assert.Equal(3500 + AdmobManager.Instance.rewardValue, Data.GetCoin());
        Assert.False(Get<Button>("RewardBtnClick").interactable);
        Click("CloseFreeCoinPanel");

        int before = Data.GetCoin();
        // The video offer is a value from 40 to 99 coins, shown in RewardText and paid only after
        // ClickYes.
        Click("RewardVideoBtnClick");
        int offered = AdmobManager.Instance.rewardValue;
        Assert.InRange(offered, 40, 99);
        Assert.Contains(offered + " coins", Text("RewardText"));
        Click("ClickYes");
        Assert.Equal(before + offered, Data.GetCoin());
    }

    // The program closes the app at the end of its input, saving what was done; the game's Quit ends it.
    [Fact]
    public void LikePaysOnceAcrossRestartsOfTheProgram_QuitEndsIt()
    {
        // Console output is silenced while Game.Main runs and is restored afterwards.
        TextWriter output = Console.Out;
        Console.SetOut(TextWriter.Null);
        // Two program runs share one prefs file. The first ends after the Like, and the end of
        // input closes and saves it. The second repeats the Like, which pays nothing again, then
        // escapes and quits. The Cancel and BuyKunai lines after Quit have no effect, so coins are
        // 3000 + 200 and kunai stay at 10.
        foreach (string end in new[] { "", "click CloseFreeCoinPanel\nclick CloseShop\nkey Escape\nclick Quit\nclick CancelQuit\nclick BuyKunai\n" })
        {
            Console.SetIn(new StringReader("click OpenShop\nclick FreeCoinBtnClick\nclick LikeBtnClick\n" + end));
            Game.Main(new[] { prefs });
        }
        Console.SetOut(output);
        Assert.Equal((3200, 10), (Data.GetCoin(), Data.GetKunai()));
    }

    [Fact]
    public void BuyItem_ThroughStoreStandIn_AnswersUnpaid_ShowsConnectionError()
    {
        Click("OpenShop");
        Click("ShowBuyCoinPanel");
        // The store answers this purchase as failed, so no coins are granted, the failure is
        // logged with product 4's id, and the connection-error popup opens.
        Click("BuyItem4");
        Assert.Equal(3000, Data.GetCoin());
        Assert.Contains(Host.LogLines, l => l.StartsWith("OnPurchaseFailed") && l.Contains(MenuScene.ProductIds[4]));
        Assert.True(Active("ConnectStoreErrPopup"));
        Click("HideConnectError");
        Assert.False(Active("ConnectStoreErrPopup"));
    }

    [Fact]
    public void Escape_OpensQuitPanelOrClosesBuyCoinPanel_QuitDestroysBannerAndQuits()
    {
        // Escape on the main menu hides the main, shop and credit panels behind the quit panel,
        // and CancelQuit shows them again.
        Escape();
        Assert.True(Active("QuitPanel"));
        Assert.DoesNotContain(new[] { "MainPanel", "ShopWindow", "CreditPanel" }, Active);
        Click("CancelQuit");
        Assert.False(Active("QuitPanel"));
        Assert.All(new[] { "MainPanel", "ShopWindow", "CreditPanel", "MainShop" }, n => Assert.True(Active(n), n));

        Click("OpenShop");
        Click("ShowBuyCoinPanel");
        // On the buy-coin panel and on the character panel, Escape closes only that panel and does
        // not open the quit prompt.
        Escape();
        Assert.False(Active("BuyCoinPanel") || Active("QuitPanel"));
        Assert.True(Active("ShopPanel"));
        Click("OpenSelectCharPanel");
        Escape();
        Assert.False(Active("SelectCharPanel") || Active("QuitPanel"));

        // Quit sets Host.HasQuit and destroys the banner view, which is read from AdmobManager's
        // private bannerView field.
        Escape();
        Click("Quit");
        Assert.True(Host.HasQuit);
        Assert.True(((BannerView)AdsField("bannerView").GetValue(AdmobManager.Instance)).IsDestroyed);
    }

    [Fact]
    public void Panels_OpenAndClose()
    {
        // These panels open and close by their active flag. The next two are driven by the menu
        // canvas Animator, whose states are named Open and Close plus the panel name.
        foreach (var (open, close, panel) in new[] {
            ("OpenSettingWinDown", "CloseSettingWindown", "SettingWindow"),
            ("ShowStateNetworkPopup", "HideStateNetworkPopup", "StateNetworkPopup") })
        {
            Click(open);
            Assert.True(Active(panel), panel);
            Click(close);
            Assert.False(Active(panel), panel);
        }
        Animator canvas = Get<Animator>("MenuCanvas");
        foreach (var (open, close, state) in new[] { ("ShowCredit", "CloseCreditPanel", "Credit"), ("ShowTutorial", "CloseTutorial", "Tutorial") })
        {
            Click(open);
            Assert.True(canvas.GetCurrentAnimatorStateInfo(0).IsName("Open" + state), open);
            Click(close);
            Assert.True(canvas.GetCurrentAnimatorStateInfo(0).IsName("Close" + state), close);
        }
    }

    [Fact]
    public void Loading_BarFollowsProgressToScene1_LoadingScreenLoadsScene2()
    {
        Image bar = Get<Image>("LoadingBar");
        Click("LoadLevel");
        Assert.True(Active("LoadingPanel"));
        var fills = new List<float>();
        // This steps up to 20 frames while the menu is still loaded and records the bar's fill
        // each frame. The fills must rise strictly each frame and end at 1 to three decimal places
        // when scene 1 arrives.
        for (int i = 0; i < 20 && Host.Scene == 0; i++)
        {
            Host.Step();
            fills.Add(bar.fillAmount);
        }
        Assert.Equal(1, Host.Scene);
        Assert.True(fills.Count > 2 && fills.Zip(fills.Skip(1), (a, b) => b > a).All(up => up), string.Join(" ", fills));
        Assert.Equal(1f, fills.Last(), 3);

        Host.LoadScene(0);
        Host.Step();
        Host.Find("LoadingScreen").SetActive(true); // shown by the host: nothing in the menu opens it
        // Half a second after the loading screen becomes active, it has loaded scene 2.
        Host.Run(0.5f);
        Assert.Equal(2, Host.Scene);
    }

    [Fact]
    public void DailyReward_DayCyclesOneToSeven_PayingEachDaysCoins()
    {
        var paid = new List<int>();
        // Eight claims on successive days: day i claims button i % 7 + 1, so the eighth claims day
        // 1 again. Moving the last claim back one day before each relaunch makes every launch a
        // new day. The payments run from 100 to 3000, then back to 100.
        for (int i = 0; i < 8; i++)
        {
            int before = Data.GetCoin();
            Click("OpenDailyRewardWindown");
            Click("DailyClaim" + (i % 7 + 1));
            Click("CloseCombackPanel");
            paid.Add(Data.GetCoin() - before);
            SetLastClaim(-1);
            Relaunch();
        }
        Assert.Equal(new[] { 100, 300, 500, 1000, 1500, 2000, 3000, 100 }, paid);
    }

    [Theory]
    [InlineData(-1, true)]
    [InlineData(-40, true)]
    [InlineData(-400, true)]
    [InlineData(0, false)]
    [InlineData(1, false)]
    [InlineData(40, false)]
    public void DailyReward_OfferedOnlyOnADayAfterTheLastClaim(int lastClaimFromToday, bool offered)
    {
        // The claim is made today and then moved by lastClaimFromToday. Only past dates, from
        // yesterday to over a year back, offer a new claim; today or any future date does not.
        Click("OpenDailyRewardWindown");
        Click("DailyClaim1");
        SetLastClaim(lastClaimFromToday);
        Relaunch();
        Assert.Equal(offered, Get<Button>("OpenDailyRewardWindown").interactable);
        Assert.Equal(offered, Get<Button>("DailyClaim2").interactable);
    }

    [Fact]
    public void LifeUpgrade_PricesRiseWithHealth_UntilSix()
    {
        // The loop starts at health 2 with 20000 coins and keeps buying while the button accepts
        // clicks, recording each price. Health 2 to 6 costs 1000, 1500, 3000 and 7000, which is
        // 12500 in all. At 6 the button refuses, the price label is empty and the level reads 6/6.
        Data.SaveHealth(2);
        Data.SetCoin(20000);
        Click("OpenShop");
        var paid = new List<int>();
        for (int coins = Data.GetCoin(); Host.Click("BuyLife"); coins = Data.GetCoin())
        {
            Host.Step();
            paid.Add(coins - Data.GetCoin());
        }
        Assert.Equal(new[] { 1000, 1500, 3000, 7000 }, paid);
        Assert.Equal((6, "", "6/6"), (Data.GetHealth(), Text("LifePrice"), Text("HealthLevel")));
    }

    [Theory]
    [InlineData(5000, true)]
    [InlineData(4999, false)]
    public void CharacterUnlock_OnlyWhenCoinsCoverItsPrice(int coins, bool unlocked)
    {
        Data.SetCoin(coins);
        // Character 12 costs 5000, so exactly 5000 unlocks it and leaves 0 coins, while 4999 is
        // refused with the coins untouched.
        Assert.Equal(unlocked, Data.Unlock(12)); // 5000
        Assert.Equal(unlocked, Data.IsUnlocked(12));
        Assert.Equal(unlocked ? 0 : coins, Data.GetCoin());
    }

    [Fact]
    public void HighScore_KeepsTheBest()
    {
        // A lower score never replaces the stored best, and a higher one is kept across a
        // relaunch.
        Data.SetHighScore(50);
        Data.SetHighScore(40);
        Assert.Equal(50, Data.GetHighScore());
        Data.SetHighScore(51);
        Relaunch();
        Assert.Equal(51, Data.GetHighScore());
    }

    [Fact]
    public void Interstitial_ThroughAdsStandIn_AtMostOnceEvery30Seconds()
    {
        // A check right after the menu starts shows nothing, so the last show counts as recent
        // from the start. After moving it 31 seconds back, two checks in a row still show only one
        // interstitial, because the first show resets the clock.
        AdmobManager.Instance.CheckTimeToShowFullBanner();
        Host.Run(1);
        Assert.Equal(0, InterstitialAd.ShowCount);
        AdClockBack(31);
        AdmobManager.Instance.CheckTimeToShowFullBanner();
        AdmobManager.Instance.CheckTimeToShowFullBanner();
        Host.Run(1);
        Assert.Equal(1, InterstitialAd.ShowCount);
        AdClockBack(31);
        AdmobManager.Instance.CheckTimeToShowFullBanner();
        Host.Run(1);
        Assert.Equal(2, InterstitialAd.ShowCount);
    }

    [Fact]
    public void RemoveAdsPurchase_ThroughAdsStandIn_StopsInterstitials_HidesItsButton()
    {
        // Product 0 stops interstitials both through the timed check and through a direct
        // ShowFullBanner call. After a relaunch its buy button is hidden and interstitials stay
        // off.
        Purchase(0);
        AdClockBack(31);
        AdmobManager.Instance.CheckTimeToShowFullBanner();
        Host.Run(1);
        AdmobManager.Instance.ShowFullBanner();
        Assert.Equal(0, InterstitialAd.ShowCount);
        Relaunch();
        Assert.False(Host.Find("BuyItem0").activeSelf);
        AdmobManager.Instance.ShowFullBanner();
        Assert.Equal(0, InterstitialAd.ShowCount);
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(1, 0)]
    [InlineData(2, 0)]
    [InlineData(3, 2000)]
    [InlineData(4, 5000)]
    [InlineData(5, 15000)]
    [InlineData(6, 40000)]
    [InlineData(7, 100000)]
    public void ProcessPurchase_HandedByTest_GrantsEachProduct(int index, int coins)
    {
        // The grid is opened first so the unlock-all product can update character 39's lock
        // button. Products 0 to 2 give no coins, while 3 to 7 give 2000 to 100000. Product 0
        // removes ads, product 1 doubles coins, and product 2 removes ads, unlocks characters 1 to
        // 39 and sets health to 6.
        Click("OpenSelectCharPanel"); // unlock-all also updates the character grid
        Assert.Equal(PurchaseProcessingResult.Complete, Purchase(index));
        Assert.Equal(3000 + coins, Data.GetCoin());
        Assert.Equal(index == 0 || index == 2, Data.IsBuyRemoveAds());
        Assert.Equal(index == 1, Data.IsBuyDoubleCoin());
        Assert.Equal(index == 2, Enumerable.Range(1, 39).All(Data.IsUnlocked) && Data.GetHealth() == 6);
        Assert.Equal(index != 2, Get<CharIcon>("CharIcon39").lockBtn.activeSelf);
    }
}
