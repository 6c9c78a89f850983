// The host's part: registers the scenes that MenuScene and ArenaScene build from the game's own
// classes, loads the menu and plays the commands read from standard input, one a line.
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    // Build indexes of the arena scenes: character id + 1, up to the skill panel's 34 and more.
    public const int LastArenaScene = 41;

    /// <summary>Starts the game as on a phone: a fresh engine, the scenes registered, the menu loaded.</summary>
    public static void Start(string prefsPath = null)
    {
        Host.Reset(prefsPath);
        // The ads stand-in's shared rewarded video and show count start anew, as on a new launch.
        RewardBasedVideoAd.Reset();
        InterstitialAd.ShowCount = 0;
        Host.Seed(1);
        Register();
        Host.LoadScene(0);
    }

    public static void Register()
    {
        Host.RegisterScene(0, MenuScene.Build);
        for (int i = 1; i <= LastArenaScene; i++)
        {
            int scene = i;
            Host.RegisterScene(scene, () => ArenaScene.Build(scene));
        }
    }

    /// <summary>One line computed from the game's own objects.</summary>
    public static string Status()
    {
        string line = "scene " + Host.Scene;
        if (DataScript.Instance != null)
        {
            DataScript data = DataScript.Instance;
            line += " | coins " + data.GetCoin() + " | kunai " + data.GetKunai() +
                " | items health " + data.GetNumItemHealth() + " mana " + data.GetNumItemMana();
        }
        if (GameManagerTest.instance != null)
        {
            GameManagerTest run = GameManagerTest.instance;
            int enemies = Host.All.Count(o => o.activeInHierarchy && o.tag == "Enemy");
            line += " | score " + run.scoreLabel.GetComponent<Text>().text +
                " | health " + HealthBarScript.instance.current_Health +
                " | run coins " + run.currentCoin + " | run kunai " + run.currentKunai +
                " | enemies " + enemies + " | state " + GameManager.Instance().gameState;
        }
        return line;
    }

    /// <summary>Plays one command; false for quit or an unknown command.</summary>
    public static bool Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        switch (words[0])
        {
            case "wait":
                Host.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
                return true;
            case "key":
                if (Enum.TryParse(words[1], true, out KeyCode key)) Host.Key(key);
                else Console.WriteLine("(no such key: " + words[1] + ")");
                Host.Step();
                return true;
            case "tap":
                Host.Tap(float.Parse(words[1]), float.Parse(words[2]));
                Host.Step();
                return true;
            case "click":
                if (!Host.Click(words[1])) Console.WriteLine("(nothing to click: " + words[1] + ")");
                Host.Step();
                return true;
            case "quit":
                return false;
        }
        Console.WriteLine("unknown command: " + words[0] + " (wait S, key NAME, tap X Y, click NAME, quit)");
        return true;
    }

    static void Main(string[] args)
    {
        string prefs = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "ninja-" + Guid.NewGuid() + ".prefs");
        Start(prefs);
        Host.Step();
        Console.WriteLine(Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Command(line)) break;
            if (line.Trim().Length > 0 && !line.Trim().StartsWith("#")) Console.WriteLine(Status());
        }
        if (args.Length == 0) File.Delete(prefs);
    }
}
