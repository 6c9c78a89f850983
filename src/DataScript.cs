/*
 * Persists a game's economy and progress in PlayerPrefs behind a single scene-surviving instance
 * reached through Instance. Start seeds each key that is absent, then runs the daily reward check
 * and loads health into playerHealth. Purchases read the stored coin total and subtract a price.
 * They write the new total and the item only when the result stays at or above zero. Each setter
 * calls PlayerPrefs.Save right away, while score and coin for the current run live only in fields.
 * Unlock states use the character id as a string key holding "Unlocked" or "Lock".
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DataScript : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; other scripts call through it, so it must exist before they use it.
    /// </summary>
    public static DataScript Instance;
    /// <summary>
    /// Cost of one BuyKunai, which adds 10 kunai.
    /// </summary>
    private const int kunaiPrice = 120;
    /// <summary>
    /// Cost of one BuyLife, which adds one to the "life" key.
    /// </summary>
    private const int lifePrice = 200;
    /// <summary>
    /// Serves as both the day-1 daily reward and the price of one health or mana item.
    /// </summary>
    private const int rewardCoin = 100;
    /// <summary>
    /// Kept in memory only; this class never writes it to PlayerPrefs.
    /// </summary>
    private int currentScore = 0;
    private int currentCoin = 0;
    /// <summary>
    /// Number of character ids the unlock-all loops mark, from 1 up to numChar; it is not assigned
    /// in this class.
    /// </summary>
    public int numChar;
    /// <summary>
    /// Overwritten from the stored "health" at the end of Start.
    /// </summary>
    public int playerHealth = 3;
    /// <summary>
    /// Upper bound that the unlock-all loops raise stored health to.
    /// </summary>
    private int maxHealth = 6;
    /// <summary>
    /// Cap on stored health and mana items; a buy is refused once the count reaches it.
    /// </summary>
    private int maxNumItem = 5;
    void Awake()
    {
        // The first instance becomes the singleton and survives scene loads. Any later copy, such
        // as one in a reloaded scene, destroys its own GameObject, so only one set of state
        // exists.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (this != Instance)
            Destroy(gameObject);
    }
    // Use this for initialization
    void Start()
    {
        // Each key is written only when missing, so returning players keep their saved values and
        // only a fresh install or cleared prefs gets these defaults.
        if (!PlayerPrefs.HasKey("health"))
        {
            PlayerPrefs.SetInt("health", 3);
        }
        if (!PlayerPrefs.HasKey("currentId"))
        {
            PlayerPrefs.SetInt("currentId", 0);
        }
        if (!PlayerPrefs.HasKey("randomMode"))
        {
            PlayerPrefs.SetInt("randomMode", 0);
        }
        if (!PlayerPrefs.HasKey("coin"))
        {
            // New players start with 3000 coins, enough for a 1500 or 3000 unlock.
            PlayerPrefs.SetInt("coin", 3000);
        }
        if (!PlayerPrefs.HasKey("itemHealth"))
        {
            PlayerPrefs.SetInt("itemHealth", 1);
        }
        if (!PlayerPrefs.HasKey("itemMana"))
        {
            PlayerPrefs.SetInt("itemMana", 1);
        }
        if (!PlayerPrefs.HasKey("kunai"))
        {
            PlayerPrefs.SetInt("kunai", 10);
        }
        if (!PlayerPrefs.HasKey("soundOn"))
        {
            PlayerPrefs.SetInt("soundOn", 1);
        }
        if (!PlayerPrefs.HasKey("musicOn"))
        {
            PlayerPrefs.SetInt("musicOn", 1);
        }
        // Starts at 1 so the reward can be claimed on first launch.
        if (!PlayerPrefs.HasKey("dailyReward"))
        {
            PlayerPrefs.SetInt("dailyReward", 1);
        }
        // The stored date starts in the past, so CheckDailyReward sees it as earlier than today on
        // the first run.
        if (!PlayerPrefs.HasKey("day"))
        {
            PlayerPrefs.SetInt("day", 1);
        }
        if (!PlayerPrefs.HasKey("month"))
        {
            PlayerPrefs.SetInt("month", 1);
        }
        if (!PlayerPrefs.HasKey("year"))
        {
            PlayerPrefs.SetInt("year", 1990);
        }
        if (!PlayerPrefs.HasKey("currentDayReward"))
        {
            PlayerPrefs.SetInt("currentDayReward", 1);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("doubleCoin"))
        {
            PlayerPrefs.SetInt("doubleCoin", 0);
        }
        if (!PlayerPrefs.HasKey("removeAds"))
        {
            PlayerPrefs.SetInt("removeAds", 0);
        }
        // Keys "0" to "39" hold each character's lock state; only id 0 starts unlocked.
        if (!PlayerPrefs.HasKey("0"))
        {
            PlayerPrefs.SetString("0", "Unlocked");
        }
        if (!PlayerPrefs.HasKey("1"))
        {
            PlayerPrefs.SetString("1", "Lock");
        }
        if (!PlayerPrefs.HasKey("2"))
        {
            PlayerPrefs.SetString("2", "Lock");
        }
        if (!PlayerPrefs.HasKey("3"))
        {
            PlayerPrefs.SetString("3", "Lock");
        }
        if (!PlayerPrefs.HasKey("4"))
        {
            PlayerPrefs.SetString("4", "Lock");
        }
        if (!PlayerPrefs.HasKey("5"))
        {
            PlayerPrefs.SetString("5", "Lock");
        }
        if (!PlayerPrefs.HasKey("6"))
        {
            PlayerPrefs.SetString("6", "Lock");
        }
        if (!PlayerPrefs.HasKey("7"))
        {
            PlayerPrefs.SetString("7", "Lock");
        }
        if (!PlayerPrefs.HasKey("8"))
        {
            PlayerPrefs.SetString("8", "Lock");
        }
        if (!PlayerPrefs.HasKey("9"))
        {
            PlayerPrefs.SetString("9", "Lock");
        }
        if (!PlayerPrefs.HasKey("10"))
        {
            PlayerPrefs.SetString("10", "Lock");
        }
        if (!PlayerPrefs.HasKey("11"))
        {
            PlayerPrefs.SetString("11", "Lock");
        }
        if (!PlayerPrefs.HasKey("12"))
        {
            PlayerPrefs.SetString("12", "Lock");
        }
        if (!PlayerPrefs.HasKey("13"))
        {
            PlayerPrefs.SetString("13", "Lock");
        }
        if (!PlayerPrefs.HasKey("14"))
        {
            PlayerPrefs.SetString("14", "Lock");
        }
        if (!PlayerPrefs.HasKey("15"))
        {
            PlayerPrefs.SetString("15", "Lock");
        }
        if (!PlayerPrefs.HasKey("16"))
        {
            PlayerPrefs.SetString("16", "Lock");
        }
        if (!PlayerPrefs.HasKey("17"))
        {
            PlayerPrefs.SetString("17", "Lock");
        }
        if (!PlayerPrefs.HasKey("18"))
        {
            PlayerPrefs.SetString("18", "Lock");
        }
        if (!PlayerPrefs.HasKey("19"))
        {
            PlayerPrefs.SetString("19", "Lock");
        }
        if (!PlayerPrefs.HasKey("20"))
        {
            PlayerPrefs.SetString("20", "Lock");
        }
        if (!PlayerPrefs.HasKey("21"))
        {
            PlayerPrefs.SetString("21", "Lock");
        }
        if (!PlayerPrefs.HasKey("22"))
        {
            PlayerPrefs.SetString("22", "Lock");
        }
        if (!PlayerPrefs.HasKey("23"))
        {
            PlayerPrefs.SetString("23", "Lock");
        }
        if (!PlayerPrefs.HasKey("24"))
        {
            PlayerPrefs.SetString("24", "Lock");
        }
        if (!PlayerPrefs.HasKey("25"))
        {
            PlayerPrefs.SetString("25", "Lock");
        }
        if (!PlayerPrefs.HasKey("26"))
        {
            PlayerPrefs.SetString("26", "Lock");
        }
        if (!PlayerPrefs.HasKey("27"))
        {
            PlayerPrefs.SetString("27", "Lock");
        }
        if (!PlayerPrefs.HasKey("28"))
        {
            PlayerPrefs.SetString("28", "Lock");
        }
        if (!PlayerPrefs.HasKey("29"))
        {
            PlayerPrefs.SetString("29", "Lock");
        }
        if (!PlayerPrefs.HasKey("30"))
        {
            PlayerPrefs.SetString("30", "Lock");
        }
        if (!PlayerPrefs.HasKey("31"))
        {
            PlayerPrefs.SetString("31", "Lock");
        }
        if (!PlayerPrefs.HasKey("32"))
        {
            PlayerPrefs.SetString("32", "Lock");
        }
        if (!PlayerPrefs.HasKey("33"))
        {
            PlayerPrefs.SetString("33", "Lock");
        }
        if (!PlayerPrefs.HasKey("34"))
        {
            PlayerPrefs.SetString("34", "Lock");
        }
        if (!PlayerPrefs.HasKey("35"))
        {
            PlayerPrefs.SetString("35", "Lock");
        }
        if (!PlayerPrefs.HasKey("36"))
        {
            PlayerPrefs.SetString("36", "Lock");
        }
        if (!PlayerPrefs.HasKey("37"))
        {
            PlayerPrefs.SetString("37", "Lock");
        }
        if (!PlayerPrefs.HasKey("38"))
        {
            PlayerPrefs.SetString("38", "Lock");
        }
        if (!PlayerPrefs.HasKey("39"))
        {
            PlayerPrefs.SetString("39", "Lock");
        }
        // One save covers all seeded defaults before the reward check, whose setters save again
        // themselves.
        PlayerPrefs.Save();
        // Must follow the seeding so that the stored date exists when it is compared.
        ShowDailyReward();
        // Read after seeding so that a new save yields 3.
        playerHealth = GetHealth();
    }
    public void ShowDailyReward()
    {
        // When a new day has begun, the claim flag is re-armed and today's date is stored, so this
        // triggers at most once per calendar day even if called again.
        if (CheckDailyReward() == true)
        {
            SetDailyReward();
            
            SetTime(DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
        }
    }
    /// <summary>
    /// Compares the stored year, then month, then day with today and returns true only if the
    /// stored date is strictly earlier. Example: stored month 3 and current month 6 in the same
    /// year gives 3 &lt; 6, so true; the same date or a later one returns false.
    /// </summary>
    public bool CheckDailyReward()
    {
        int year = DateTime.Now.Year;
        int month = DateTime.Now.Month;
        int day = DateTime.Now.Day;
        if (GetYear() < year)
        {
            return true;
        }
        else if (GetYear() == year)
        {
            if (GetMonth() < month)
            {
                return true;
            }
            else if (GetMonth() == month)
            {
                if (GetDay() < day)
                {
                    return true;
                }
            }
        }
        return false;
    }
    public bool IsUnlocked(int id)
    {
        // Any stored value other than "Unlocked", including "Lock" or a missing key, counts as
        // locked.
        if (PlayerPrefs.GetString(id + "") == "Unlocked")
            return true;
        return false;
    }
    public bool Unlock(int id)
    {
        // The price comes from GetCoinToUnlock. With 3200 coins, unlocking id 7 (3000) leaves 200,
        // so the purchase goes through. With 2900 coins it leaves -100 and returns false with
        // nothing written.
        int tempPrice = GetCoin() - GetCoinToUnlock(id);
        if (tempPrice >= 0)
        {
            SetCoin(tempPrice);
            PlayerPrefs.SetString(id + "", "Unlocked");
            PlayerPrefs.Save();
            return true;
        }
        else
        {
            return false;
        }
    }
    public int GetHighScore()
    {
        // GetInt returns 0 when no high score was ever saved.
        return PlayerPrefs.GetInt("highScore");
    }
    public void SetHighScore(int newScore)
    {
        // Only a strictly higher score is stored; ties leave the record unchanged.
        if (newScore > GetHighScore())
        {
            PlayerPrefs.SetInt("highScore", newScore);
            PlayerPrefs.Save();
        }
    }
    public int GetCoin()
    {
        // The persistent balance, separate from the per-run currentCoin field.
        return PlayerPrefs.GetInt("coin");
    }
    public void SetCoin(int coin)
    {
        PlayerPrefs.SetInt("coin", coin);
        PlayerPrefs.Save();
    }
    public void AddCoin(int coin)
    {
        // Read-add-write with no bounds check; a negative amount lowers the balance.
        int tempCoin = GetCoin();
        SetCoin(tempCoin + coin);
    }
    public void AddLife(int life)
    {
        int tempLife = GetLife();
        SetLife(tempLife + life);
    }
    public void BuyKunai()
    {
        // Same pattern as Unlock: 150 coins leaves 30 and adds 10 kunai, while 100 coins does
        // nothing and gives no feedback.
        int tempCoin = GetCoin() - kunaiPrice;
        if (tempCoin >= 0)
        {
            SetCoin(tempCoin);
            SetKunai(GetKunai() + 10);
        }
    }
    public int GetKunai()
    {
        return PlayerPrefs.GetInt("kunai");
    }
    public void SetKunai(int kunai)
    {
        PlayerPrefs.SetInt("kunai", kunai);
        PlayerPrefs.Save();
    }
    public void BuyLife()
    {
        // A life costs 200 coins; below that the call silently does nothing.
        int tempCoin = GetCoin() - lifePrice;
        if (tempCoin >= 0)
        {
            SetCoin(tempCoin);
            SetLife(GetLife() + 1);
        }
    }
    public int GetLife()
    {
        // Start seeds no "life" key, so this reads 0 until SetLife or AddLife writes it.
        return PlayerPrefs.GetInt("life");
    }
    public int GetYear()
    {
        return PlayerPrefs.GetInt("year");
    }
    public void SetYear(int year)
    {
        PlayerPrefs.SetInt("year", year);
        PlayerPrefs.Save();
    }
    public int GetMonth()
    {
        return PlayerPrefs.GetInt("month");
    }
    public void SetMonth(int month)
    {
        PlayerPrefs.SetInt("month", month);
        PlayerPrefs.Save();
    }
    public int GetDay()
    {
        return PlayerPrefs.GetInt("day");

    }
    public void SetDay(int day)
    {
        PlayerPrefs.SetInt("day", day);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Each setter saves separately, so the parts are written in day, month, year order with a save
    /// after each.
    /// </summary>
    public void SetTime(int day, int month, int year)
    {
        SetDay(day);
        SetMonth(month);
        SetYear(year);
    }
    public void SetLife(int life)
    {
        PlayerPrefs.SetInt("life", life);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Any non-zero value means the reward is available; GetDailyReward clears it.
    /// </summary>
    public bool CanGetReward()
    {
        int value = PlayerPrefs.GetInt("dailyReward");
        if (value == 0)
        {
            return false;
        }
        return true;
    }
    public void GetDailyReward()
    {
        // Advances the 1-to-7 reward day cyclically: 3 becomes 4, and 7 becomes 7 % 7 + 1 = 1.
        // Clearing the flag blocks a second claim until ShowDailyReward re-arms it on a later day.
        // No coins are added here.
        int currentDate = GetCurrentDayReward();
        PlayerPrefs.SetInt("currentDayReward", currentDate % 7 + 1);
        PlayerPrefs.SetInt("dailyReward", 0);
        PlayerPrefs.Save();
    }
    public void SetDailyReward()
    {
        PlayerPrefs.SetInt("dailyReward", 1);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Maps reward days 1 to 7 to coin amounts; any other day returns 0.
    /// </summary>
    public int GetDailyRewardCoin(int day)
    {
        switch (day)
        {
            case 1:
                return rewardCoin;
            case 2:
                return 300;
            case 3:
                return 500;
            case 4:
                return 1000;
            case 5:
                return 1500;
            case 6:
                return 2000;
            case 7:
                return 3000;
        }
        return 0;
    }
    public int GetCurrentLevel()
    {
        // Reads 0 until SetCurrentLevel is first called.
        return PlayerPrefs.GetInt("currentLevel");
    }
    public void SetCurrentLevel(int level)
    {
        PlayerPrefs.SetInt("currentLevel", level);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Price table for unlocking a character id; ids outside 1 to 38, including 0 and 39, fall to
    /// the default of 30000.
    /// </summary>
    public int GetCoinToUnlock(int id)
    {
        switch (id)
        {
            case 1:
                return 1500;
            case 2:
                return 1500;
            case 3:
                return 1500;
            case 4:
                return 1500;
            case 5:
                return 1500;
            case 6:
                return 1500;
            case 7:
                return 3000;
            case 8:
                return 3000;
            case 9:
                return 3000;
            case 10:
                return 3000;
            case 11:
                return 3000;
            case 12:
                return 5000;
            case 13:
                return 5000;
            case 14:
                return 5000;
            case 15:
                return 5000;
            case 16:
                return 5000;
            case 17:
                return 10000;
            case 18:
                return 10000;
            case 19:
                return 10000;
            case 20:
                return 10000;
            case 21:
                return 10000;
            case 22:
                return 15000;
            case 23:
                return 15000;
            case 24:
                return 15000;
            case 25:
                return 15000;
            case 26:
                return 15000;
            case 27:
                return 15000;
            case 28:
                return 20000;
            case 29:
                return 20000;
            case 30:
                return 20000;
            case 31:
                return 30000;
            case 32:
                return 30000;
            case 33:
                return 50000;
            case 34:
                return 10000;
            case 35:
                return 5000;
            case 36:
                return 20000;
            case 37:
                return 30000;
            case 38:
                return 50;
            default:
                return 30000;
        }
    }
    /// <summary>
    /// Display name for a character id; ids outside 1 to 34 return "Unlocked".
    /// </summary>
    public string getCharacterName(int id)
    {
        switch (id)
        {
            case 1:
                return "Naruto";
            case 2:
                return "Sasuke";
            case 3:
                return "Neji";
            case 4:
                return "Rocklee";
            case 5:
                return "Temari";
            case 6:
                return "Kankuro";
            case 7:
                return "Shino";
            case 8:
                return "Gaara";
            case 9:
                return "Shikamaru";
            case 10:
                return "Choji";
            case 11:
                return "Sakura";
            case 12:
                return "Kakashi";
            case 13:
                return "Obito";
            case 14:
                return "Cs2 Sasuke";
            case 15:
                return "Kyubi";
            case 16:
                return "Tayuya";
            case 17:
                return "Orochimaru";
            case 18:
                return "Tsunade";
            case 19:
                return "Jiraiya";
            case 20:
                return "Itachi";
            case 21:
                return "Hashirama";
            case 22:
                return "Tobirama";
            case 23:
                return "Hokage";
            case 24:
                return "Kakuzu";
            case 25:
                return "Hidan";
            case 26:
                return "Zabuza";
            case 27:
                return "Obito";
            case 28:
                return "Madara";
            case 29:
                return "Minato";
            case 30:
                return "Itachi tensei";
            case 31:
                return "Shisui";
            case 32:
                return "Naruto";
            case 33:
                return "Madara";
            case 34:
                return "Susanoo";
            default:
                return "Unlocked";
        }
    }
    /// <summary>
    /// Adds one to stored health with no coin deduction and no cap; the cost and the limit are left
    /// to callers.
    /// </summary>
    public void BuyUpgradeHealth()
    {
        int currentHealth = GetHealth();
        currentHealth += 1;
        SaveHealth(currentHealth);
    }
    public int GetHealth()
    {
        return PlayerPrefs.GetInt("health");
    }
    public void SaveHealth(int currentHealth)
    {
        PlayerPrefs.SetInt("health", currentHealth);
        PlayerPrefs.Save();
    }
    public bool IsSoundEnable()
    {
        // A missing key counts as on; any stored value other than 1 counts as off.
        if (!PlayerPrefs.HasKey("soundOn"))
            return true;
        int value = PlayerPrefs.GetInt("soundOn");
        if (value == 1)
            return true;
        return false;
    }
    public bool IsMusicEnable()
    {
        if (!PlayerPrefs.HasKey("musicOn"))
            return true;
        int value = PlayerPrefs.GetInt("musicOn");
        if (value == 1)
            return true;
        return false;
    }
    /// <summary>
    /// Both flags are written together and saved once.
    /// </summary>
    public void SaveSoundInfo(bool sound, bool music)
    {
        if (sound)
            PlayerPrefs.SetInt("soundOn", 1);
        else
            PlayerPrefs.SetInt("soundOn", 0);
        if (music)
        {
            PlayerPrefs.SetInt("musicOn", 1);
        }
        else
            PlayerPrefs.SetInt("musicOn", 0);
        PlayerPrefs.Save();
    }
    public void TestDailyReward()
    {
        // Wipes every key, including coins and unlocks; only Start writes the defaults back.
        PlayerPrefs.DeleteAll();
        Debug.Log("clear");
        SoundManager.Instance.MakeClickSound();
    }
    public void SetCurrentScore(int score)
    {
        // Per-run values that are not persisted, unlike the PlayerPrefs getters, and reset when
        // the app restarts.
        currentScore = score;
    }
    public int GetCurrentScore()
    {
        return currentScore;
    }
    public void SetCurrentCoin(int newCoin)
    {
        currentCoin = newCoin;
    }
    public int GetCurrentCoin()
    {
        return currentCoin;
    }
    public int GetCurrentDayReward()
    {
        return PlayerPrefs.GetInt("currentDayReward");
    }
    /// <summary>
    /// Only sets the flag; nothing in this class doubles any payout.
    /// </summary>
    public void BuyDoubleCoin()
    {
        PlayerPrefs.SetInt("doubleCoin", 1);
        PlayerPrefs.Save();
    }
    public void RemoveAds()
    {
        PlayerPrefs.SetInt("removeAds", 1);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Any non-zero stored value counts as bought.
    /// </summary>
    public bool IsBuyRemoveAds()
    {
        int value = PlayerPrefs.GetInt("removeAds");
        if (value == 0)
        {
            return false;
        }
        return true;
    }
    public bool IsBuyDoubleCoin()
    {
        int value = PlayerPrefs.GetInt("doubleCoin");
        if (value == 0)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Grants the no-ads flag, marks ids 1 to numChar as unlocked, and raises health to maxHealth
    /// one step at a time, then tells CharacterSelection to refresh; no coins are spent.
    /// </summary>
    public void UnlockAll()
    {
         RemoveAds();
        for (int i = 0; i < numChar; i++)
        {
            // Starts at 1 because id 0 is unlocked by default; for example, numChar 39 marks "1"
            // through "39".
            PlayerPrefs.SetString((i+1) + "", "Unlocked");
        }
        // Health already at or above maxHealth is left unchanged.
        while (GetHealth() < maxHealth)
        {
            BuyUpgradeHealth();
        }
        PlayerPrefs.Save();
        CharacterSelection.instance.UnlockAll();
    }
    /// <summary>
    /// Same as UnlockAll, minus the no-ads flag and the CharacterSelection refresh.
    /// </summary>
    public void UnlockAllCharacters()
    {
         for (int i = 0; i < numChar; i++)
        {
            PlayerPrefs.SetString((i+1) + "", "Unlocked");
        }   
        while (GetHealth() < maxHealth)
        {
            BuyUpgradeHealth();
        }
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Price of the next health upgrade, keyed on current stored health; for example, health 3
    /// costs 1500. Health 6, or anything else outside 2 to 5, returns -1.
    /// </summary>
    public int GetLifePrice()
    {
        switch (GetHealth())
        {
            case 2 :
                return 1000;
            case 3 :
                return 1500;
            case 4 :
                return 3000;
            case 5 :
                return 7000;
            default :
                return -1;
        }
    }
    public void BuyItemHealth()
    {
        int currentCoin = GetCoin();
        int value = rewardCoin;
        // Both the balance and the cap must allow the buy. With 250 coins and 2 items, the result
        // is 150 coins and 3 items. With 5 items, or under 100 coins, only the click sound plays.
        if (currentCoin >= value && GetNumItemHealth() < maxNumItem)
        {
            SoundManager.Instance.MakeHealthSound();
            currentCoin = currentCoin - value;
            Instance.SetCoin(currentCoin);
            // The count is re-read after the coin save, so the increment uses the stored value.
            SaveItemHealth(GetNumItemHealth() + 1);
        }
        else
        {
            SoundManager.Instance.MakeClickSound();
        }
        
    }
    public void SaveItemHealth(int num)
    {
        PlayerPrefs.SetInt("itemHealth", num);
        PlayerPrefs.Save();
    }
    public int GetNumItemHealth()
    {
        return PlayerPrefs.GetInt("itemHealth");
    }
    public void BuyItemMana()
    {
        int currentCoin = GetCoin();
        int value = rewardCoin;
        // Same rules as BuyItemHealth, using the mana count and the same sound.
        if (currentCoin >= value && GetNumItemMana() < maxNumItem)
        {
            SoundManager.Instance.MakeHealthSound();
            currentCoin = currentCoin - value;
            Instance.SetCoin(currentCoin);
            SaveItemMana(GetNumItemMana() + 1);
        }
        else
        {
            SoundManager.Instance.MakeClickSound();
        }
    }
    public void SaveItemMana(int num)
    {
        PlayerPrefs.SetInt("itemMana", num);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Stores the selected id persistently; Start seeds it to 0.
    /// </summary>
    public void SetCurrentId(int currentId)
    {
        PlayerPrefs.SetInt("currentId", currentId);
        PlayerPrefs.Save();
    }
    public int GetCurrentId()
    {
        return PlayerPrefs.GetInt("currentId");
    }
    public int GetNumItemMana()
    {
        return PlayerPrefs.GetInt("itemMana");
    }
    public void OnOffRandomMode()
    {
        int value = PlayerPrefs.GetInt("randomMode");
        // Toggles the mode: 0 becomes 1, and any other value becomes 0.
        if(value == 0)
        {
            value = 1;
        }
        else
        {
            value = 0;
        }
        PlayerPrefs.SetInt("randomMode", value);
        PlayerPrefs.Save();
    }
    public void TurnOnRandomMode()
    {
        PlayerPrefs.SetInt("randomMode", 1);
        PlayerPrefs.Save();
    }
    public void TurnOffRandomMode()
    {
        PlayerPrefs.SetInt("randomMode", 0);
        PlayerPrefs.Save();
    }
    public bool GetRandomMode()
    {
        // Only exactly 1 counts as on.
        if (PlayerPrefs.GetInt("randomMode") == 1)
        {
            return true;
        }
        return false;
    }
}
