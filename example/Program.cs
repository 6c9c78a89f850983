// The host's part: registers the scenes that MenuScene and ArenaScene build from the game's own
// classes, loads the menu and plays the commands read from standard input, one a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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

    public static bool BannerShown => ((BannerView)typeof(AdmobManager).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Instance)
        .GetValue(AdmobManager.Instance))?.IsShown == true;

    /// <summary>
    /// The screen, computed from the live objects: the active UI under its parents (labels' text, toggles,
    /// a mark on a button that cannot be clicked, the fills the game sets, an animator's state), the
    /// sounds since the last show, music, ads and, in the arena, where the player and the enemies stand.
    /// </summary>
    public static void Show()
    {
        var fills = new HashSet<Image>(Host.All.SelectMany(o => o.GetComponents<SkillButton>().Select(b => b.foreGround)
            .Concat(o.GetComponents<KunaiButton>().Select(b => b.foreGround)).Concat(o.GetComponents<LevelLoader>().Select(l => l.LoadingBar))));
        foreach (GameObject root in Host.All.Where(o => o.transform is RectTransform && o.transform.root == o.transform && o.activeSelf))
            ShowUI(root.transform, "", fills);
        Console.WriteLine("sounds: " + string.Join(" ", Host.PlayedClips.Select(c => c.name)));
        Host.PlayedClips.Clear();
        Console.WriteLine("music " + (SoundManager.Instance?.GetComponent<AudioSource>().isActiveAndEnabled == true ? "on" : "off") +
            " | banner " + (BannerShown ? "shown" : "hidden") + " | interstitials " + InterstitialAd.ShowCount);
        if (GameManagerTest.instance == null) return;
        Console.WriteLine("player x " + ArenaScene.Player.transform.position.x.ToString("0.0") + " facing " + ArenaScene.Player.GetComponent<DirectionControl>().currentDirection);
        foreach (GameObject enemy in Host.All.Where(o => o.activeInHierarchy && o.tag == "Enemy"))
            Console.WriteLine("enemy " + enemy.name + " x " + enemy.transform.position.x.ToString("0.0") + " facing " + enemy.GetComponent<DirectionControl>()?.currentDirection);
    }

    static void ShowUI(Transform t, string indent, HashSet<Image> fills)
    {
        GameObject go = t.gameObject;
        string line = indent + go.name;
        if (go.GetComponent<Text>() is Text text) line += " \"" + text.text + "\"";
        if (go.GetComponent<Toggle>() is Toggle toggle) line += toggle.isOn ? " [on]" : " [off]";
        if (go.GetComponent<Button>() is Button button && !button.interactable) line += " (cannot click)";
        if (go.GetComponent<Image>() is Image image && fills.Contains(image)) line += " fill " + image.fillAmount.ToString("0.00");
        if (go.GetComponent<Animator>() is Animator animator && animator.enabled && animator.currentState != null) line += " playing " + animator.currentState;
        Console.WriteLine(line);
        foreach (Transform child in t) if (child.gameObject.activeSelf) ShowUI(child, indent + "  ", fills);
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
            case "show":
                Show();
                return true;
            case "quit":
                return false;
        }
        Console.WriteLine("unknown command: " + words[0] + " (wait S, key NAME, tap X Y, click NAME, show, quit)");
        return true;
    }

    public static void Main(string[] args)
    {
        string prefs = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "ninja-" + Guid.NewGuid() + ".prefs");
        Start(prefs);
        Host.Step();
        Console.WriteLine(Status());
        string line;
        // The game's Quit ends the program; so do `quit` and the end of the input, which close the app as a
        // phone does (Application.Quit: OnApplicationQuit, the prefs saved).
        while (!Host.HasQuit && (line = Console.ReadLine()) != null)
        {
            if (!Command(line)) break;
            if (line.Trim().Length > 0 && !line.Trim().StartsWith("#")) Console.WriteLine(Status());
        }
        if (!Host.HasQuit) Application.Quit();
        if (args.Length == 0) File.Delete(prefs);
    }
}
