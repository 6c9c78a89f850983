// What the arena test classes share: a prefs file of their own, the arena of a character loaded
// from the menu, frames run until a condition holds, the player's state, a spawned enemy, no faults.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public abstract class ArenaTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "arena-" + Guid.NewGuid().ToString("N") + ".prefs");

    public void Dispose()
    {
        Host.Reset();
        File.Delete(prefs);
    }

    // The menu (its singletons write the first-launch data; `before` gets its DataScript), then the
    // arena of the character (scene id + 1) as the menu's Play loads it; with no waves the test spawns.
    protected GameManagerTest Arena(int character = 0, bool waves = false, Action<DataScript> before = null)
    {
        Game.Start(prefs);
        Host.Step();
        before?.Invoke(DataScript.Instance);
        Host.LoadScene(character + 1);
        Host.Step();
        if (!waves)
        {
            Spawner.instance.enabled = false;
            Spawner.instance.StopAllCoroutines();
        }
        Host.Run(0.5f); // taps count after AttackScript's 0.4 s
        Host.LogLines.Clear(); // the menu's own faults are the menu tests' business
        return GameManagerTest.instance;
    }

    protected static bool RunUntil(Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++) Host.Step();
        return done();
    }

    protected static float PlayerX => ArenaScene.Player.transform.position.x;
    protected static int HP => (int)HealthBarScript.instance.current_Health;
    protected static int Score => int.Parse(GameManagerTest.instance.scoreLabel.GetComponent<Text>().text);

    protected static void Tap(float towardX)
    {
        Host.Tap(towardX > PlayerX ? 960 : 320, 400);
        Host.Step();
    }

    // Spawner.GenEnemy indexes level.enemies[type - 1] after spawning, and LevelInfo lists only types
    // 1 (and 2 in level 2): for any other type it throws once the enemy is out (reported).
    protected static GameObject Spawn(int type = 1)
    {
        var before = new HashSet<GameObject>(Host.All);
        try { Spawner.instance.GenEnemy(type); }
        catch (IndexOutOfRangeException) when (type != 1) { }
        return Host.All.First(o => !before.Contains(o) && o.tag == "Enemy");
    }

    // A type-1 spawner enemy from that side (1 right, -1 left) of the player; spawns on the other side are taken away.
    protected static GameObject SpawnOn(int side)
    {
        GameObject e = Spawn();
        while (Math.Sign(e.transform.position.x - PlayerX) != side) { UnityEngine.Object.Destroy(e); Host.Step(); e = Spawn(); }
        return e;
    }

    // The enemy, once it has walked within reach of the player (in 5 s at the most).
    protected static GameObject WalkUp(GameObject enemy, float reach)
    {
        Assert.True(RunUntil(() => Math.Abs(enemy.transform.position.x - PlayerX) < reach, 5));
        return enemy;
    }

    // Exceptions the engine stand-in caught in the game's scripts since the arena was loaded.
    protected static void NoExceptions() => Assert.DoesNotContain(Host.LogLines, l => l.StartsWith("Exception"));

    // Exceptions (null references among them) and errors such as a clip event with no receiver.
    protected static void NoErrors() => Assert.DoesNotContain(Host.LogLines, l => l.StartsWith("Exception") || l.StartsWith("Error"));
}
