// The arena played through the scenes the example builds: the menu's singletons, then the arena
// of character 0, with taps, keys, clicks and clip events.
using System;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds an arena through Arena, drives it with taps, keys, clicks and simulated time,
/// and reads the outcome through the game's singletons and the Host.
/// </summary>
public class PlayTests : ArenaTest
{
    static GameState State => GameManager.Instance().gameState;
    static bool BannerShown => Game.BannerShown;

    // Waits for the enemy to come near, then taps toward it until it dies.
    static void Kill(GameObject enemy)
    {
        EnemyHealth health = enemy.GetComponent<EnemyHealth>();
        WalkUp(enemy, 3.5f);
        for (int i = 0; i < 5 && !health.isDie; i++)
        {
            RunUntil(() => AttackScript.Instance.canAttack, 2);
            Tap(enemy.transform.position.x);
            RunUntil(() => health.isDie || health.health < 1 + i, 0.6f);
            Host.Run(0.3f);
        }
        Assert.True(health.isDie);
    }

    static void Die()
    {
        // Spawns a type-1 enemy and lets it hit until the run ends, allowing 15 s, then steps one
        // frame so the game-over screen has updated.
        Spawn(1);
        Assert.True(RunUntil(() => State == GameState.GameOver, 15));
        Host.Step();
    }

    static void SetDrop(float life, float kunai, float coin, float mana)
    {
        // Sets the chances on the spawner's first enemy entry before Spawn, and the Items test
        // expects each enemy spawned afterwards to roll these values.
        DropItem drop = Spawner.instance.enemies[0].GetComponent<DropItem>();
        drop.percentLife = life; drop.percentKunai = kunai; drop.percentCoin = coin; drop.percentMana = mana;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Melee_ATapOrArrowKeyTowardAnEnemyInReach_KillsIt_AMissShowsTheEffectAndLocksAttacks(bool keys)
    {
        GameManagerTest run = Arena(waves: false);
        GameObject enemy = Spawn(1);
        // The sign of the enemy's offset decides the attack side: +1 attacks right, -1 attacks
        // left.
        float side = Math.Sign(enemy.transform.position.x - PlayerX);
        WalkUp(enemy, 3.5f);
        Attack(side, keys);
        Assert.True(RunUntil(() => enemy.GetComponent<EnemyHealth>().isDie, 1));
        Assert.Equal("1", run.scoreLabel.GetComponent<Text>().text);
        Assert.Equal(1, Spawner.instance.level.killedEnemy);
        Assert.Equal("Dissapear", enemy.tag);

        // With nothing on the far side the attack misses. The miss shows its effect and clip,
        // locks attacking, and dashes the player 1.5 units to two decimals.
        Host.Run(0.5f);
        float x = PlayerX;
        Attack(-side, keys);
        Host.Run(0.35f);
        Assert.True(AttackScript.Instance.missAnimation.activeSelf);
        Assert.Contains(SoundManager.Instance.miss, Host.PlayedClips);
        Assert.False(AttackScript.Instance.canAttack);
        float moved = PlayerX;
        Assert.Equal(1.5f, Math.Abs(moved - x), 2);
        // An attack 0.1 s into the lock is ignored and the player stays put. Half a second later
        // the effect is gone and an attack moves the player again.
        Attack(-side, keys);
        Host.Run(0.1f);
        Assert.Equal(moved, PlayerX);
        Host.Run(0.5f);
        Assert.False(AttackScript.Instance.missAnimation.activeSelf);
        Attack(-side, keys);
        Host.Run(0.3f);
        Assert.NotEqual(moved, PlayerX);
        NoExceptions();
    }

    static void Attack(float side, bool keys)
    {
        // Keys use an arrow key plus a frame for delivery, and taps go to one unit beside the
        // player on that side.
        if (keys) { Host.Key(side > 0 ? KeyCode.RightArrow : KeyCode.LeftArrow); Host.Step(); }
        else Tap(PlayerX + side);
    }

    [Fact]
    public void Waves_EnemiesSpawnBesideThePlayer_FacingHim_WalkUp_AndHitHim()
    {
        Arena(waves: true);
        // The first enemy appears within a second at SpawnDeltaX from the player. Its ray points
        // back toward him, and it stops walking 1 to 2 units away once it has hit.
        Assert.True(RunUntil(() => Host.All.Any(o => o.tag == "Enemy"), 1));
        GameObject enemy = Host.All.First(o => o.tag == "Enemy");
        float side = enemy.transform.position.x - PlayerX;
        Assert.Equal(ArenaScene.SpawnDeltaX, Math.Abs(side), 1);
        Assert.Equal(-Math.Sign(side), Math.Sign(enemy.GetComponent<EnemyDetectorCollision>().rayDirection.x));
        Assert.True(RunUntil(() => HP < 3, 5));
        Assert.InRange(Math.Abs(enemy.transform.position.x - PlayerX), 1, 2);
        Assert.False(enemy.GetComponent<EnemyMove>().enabled);
        Assert.Equal(1, Spawner.instance.currentLevel);
    }

    [Fact]
    public void Waves_AnEnemyFromTheLeft_TurnsTowardThePlayer_AndWalksUp()
    {
        Arena();
        // An enemy placed to the left starts facing right and covers more than 3 units toward the
        // player.
        GameObject enemy = SpawnOn(-1);
        float start = enemy.transform.position.x;
        Assert.Equal(Vector2.right.x, enemy.GetComponent<EnemyDetectorCollision>().rayDirection.x);
        WalkUp(enemy, 2);
        Assert.True(enemy.transform.position.x > start + 3);
        NoExceptions();
    }

    [Fact]
    public void Waves_LevelOneCleared_LevelTwoSendsTheTougherEnemy_KnockedBackBeforeItDies()
    {
        Arena(waves: true);
        // The loop runs for at most 3600 frames. Each frame it taps the nearest enemy within 2.4
        // units when an attack is ready, and otherwise steps, until level 2 begins.
        for (int i = 0; i < 60 * 60 && Spawner.instance.currentLevel == 1; i++)
        {
            GameObject near = Host.All.Where(o => o.tag == "Enemy" && Math.Abs(o.transform.position.x - PlayerX) < 2.4f)
                .OrderBy(o => Math.Abs(o.transform.position.x - PlayerX)).FirstOrDefault();
            if (near != null && AttackScript.Instance.canAttack) Tap(near.transform.position.x); else Host.Step();
        }
        Assert.Equal(2, Spawner.instance.currentLevel);
        Assert.False(Health.Instance.isDie);
        Assert.True(RunUntil(() => Host.All.Any(o => o.name == "Samurai(Clone)"), 10));
        GameObject samurai = Host.All.First(o => o.name == "Samurai(Clone)");
        EnemyHealth health = samurai.GetComponent<EnemyHealth>();
        Assert.True(RunUntil(() => Math.Abs(samurai.transform.position.x - PlayerX) < 2.4f, 5));
        // The first hit takes the samurai to 2 health without killing it and knocks it more than
        // one unit further from the player than before.
        float gap = Math.Abs(samurai.transform.position.x - PlayerX);
        Tap(samurai.transform.position.x);
        Assert.True(RunUntil(() => health.health == 2, 1));
        Host.Run(0.3f);
        Assert.False(health.isDie);
        Assert.True(Math.Abs(samurai.transform.position.x - PlayerX) > gap + 1);
        Kill(samurai);
        NoExceptions();
    }

    [Fact]
    public void Waves_PastLevelTwo_TheLastLevelsMixComesAgain()
    {
        Arena(waves: true);
        // Five KillEnemy calls are level 2's whole count, so the level moves to 3, which keeps
        // spawning samurai.
        Spawner.instance.NextLevel();
        for (int i = 0; i < 5; i++) Spawner.instance.KillEnemy(); // level 2's five counted
        Host.Step();
        Assert.Equal(3, Spawner.instance.currentLevel);
        Assert.True(RunUntil(() => Host.All.Any(o => o.name == "Samurai(Clone)"), 10));
        NoExceptions();
    }

    [Fact]
    public void Health_AHitCostsAPointWithImmunity_TheLastEndsTheRun_ScoreStoredAndEnemiesFrozen()
    {
        GameManagerTest run = Arena(waves: false);
        Kill(Spawn(1));
        GameObject enemy = Spawn(1);
        Assert.True(RunUntil(() => HP < 3, 6));
        Health player = Health.Instance;
        // After a hit the player cannot be hit for a while. The sprite renderer turns off at least
        // once in 30 frames, and hits are allowed again within 1.5 s.
        Assert.False(player.canGetHit);
        bool flickered = false;
        for (int i = 0; i < 30; i++) { Host.Step(); flickered |= !ArenaScene.Player.GetComponent<SpriteRenderer>().enabled; }
        Assert.True(flickered);
        Assert.True(RunUntil(() => player.canGetHit, 1.5f));
        Assert.Equal(2, HP);
        Assert.True(RunUntil(() => player.isDie, 8));
        // On death a force is applied to the player's body, and the state turns to GameOver
        // between 0.9 and 1.1 s later.
        Assert.NotEqual(Vector2.zero, ArenaScene.Player.GetComponent<Rigidbody2D>().force);
        Host.Run(0.9f);
        Assert.Equal(GameState.Game, State);
        Host.Run(0.2f);
        Assert.Equal(GameState.GameOver, State);
        Assert.True(run.gameOverGroup.activeSelf);
        Assert.False(run.controllGroup.activeSelf);
        // The run's score of 1 becomes the high score and the current score goes back to 0. A
        // frame later the enemy's Animator and the spawner are disabled.
        Assert.Equal("1", run.gameOver_score.text);
        Assert.Equal("1", run.gameOver_highScore.text);
        Assert.Equal(1, DataScript.Instance.GetHighScore());
        Assert.Equal(0, DataScript.Instance.GetCurrentScore());
        Host.Step();
        Assert.False(enemy.GetComponent<Animator>().enabled);
        Assert.False(Spawner.instance.enabled);
        NoExceptions();
    }

    [Theory]
    [InlineData("life")]
    [InlineData("kunai")]
    [InlineData("coin")]
    [InlineData("double coin")]
    [InlineData("mana")]
    public void Items_AKillDropsWhatTheDropTableRolls(string kind)
    {
        // Double coin is bought before the arena starts. With chance 1 only the first kind in
        // life, kunai, coin, mana order drops: (0, 1, 1, 1) gives kunai only. Coins give 10, or 20
        // with double coin, and kunai give 2 (10 to 12).
        GameManagerTest run = Arena(waves: false, before: data => { if (kind == "double coin") data.BuyDoubleCoin(); });
        switch (kind)
        {
            case "life": SetDrop(1, 1, 1, 1); break;
            case "kunai": SetDrop(0, 1, 1, 1); break;
            case "mana": SetDrop(0, 0, 0, 1); break;
            default: SetDrop(0, 0, 1, 1); break;
        }
        Kill(Spawn(1));
        DataScript data = DataScript.Instance;
        Assert.Equal(kind == "life" ? 2 : 1, data.GetNumItemHealth());
        Assert.Equal(kind == "mana" ? 2 : 1, data.GetNumItemMana());
        Assert.Equal(kind == "kunai" ? 12 : 10, run.currentKunai);
        Assert.Equal(kind == "kunai" ? 12 : 10, data.GetKunai());
        Assert.Equal(kind == "coin" ? 10 : kind == "double coin" ? 20 : 0, run.currentCoin);
        // The item and coin labels show the new counts after one more frame.
        Host.Step();
        Assert.Equal(data.GetNumItemHealth().ToString(), Host.Find("HealthButton").GetComponent<Text>().text);
        Assert.Equal(data.GetNumItemMana().ToString(), Host.Find("ManaButton").GetComponent<Text>().text);
        Assert.Equal(run.currentCoin.ToString(), run.coin.text);
    }

    [Fact]
    public void Items_TheHealthItemHealsOnlyWhenHurt_TheManaItemReadiesTheSkillButtons()
    {
        Arena(waves: false);
        // The click itself succeeds at full health, but the item is not spent; only once the
        // player is hurt does it heal to 3 and use the last one.
        Assert.True(Host.Click("UseHealthItem"));
        Assert.Equal(1, DataScript.Instance.GetNumItemHealth());
        Spawn(1);
        Assert.True(RunUntil(() => HP < 3, 6));
        Host.Click("UseHealthItem");
        Assert.Equal(3, HP);
        Assert.Equal(0, DataScript.Instance.GetNumItemHealth());
        Assert.Equal("0", Host.Find("HealthButton").GetComponent<Text>().text);

        // After 2 s the two-side skill is used and its cooldown runs. A mana item makes it usable
        // again with an empty fill, and with no mana items left a further click does nothing.
        Host.Run(2);
        Host.Click("ButtonSkill2Side");
        Host.Run(0.6f);
        Assert.False(ButtonSkill2Side.Instance.CanUseSkill());
        Host.Click("UseManaItem");
        Assert.True(ButtonSkill2Side.Instance.CanUseSkill());
        Assert.Equal(0, ButtonSkill2Side.Instance.foreGround.fillAmount);
        Assert.Equal(0, DataScript.Instance.GetNumItemMana());
        Host.Click("UseManaItem");
        Assert.Equal(0, DataScript.Instance.GetNumItemMana());
    }

    [Fact]
    public void Kunai_AThrowSpendsOne_RefusedInCooldownOrWithNone_ABombBirdItHitsExplodes()
    {
        GameManagerTest run = Arena(waves: false);
        // The kunai button is not ready at the start, so this first throw spends nothing.
        Host.Click("ThrowRight");
        Host.Run(0.2f);
        Assert.Equal(10, DataScript.Instance.GetKunai());
        Host.Run(1.5f);
        GameObject bird = Spawn(3);
        // A throw toward the bird spends one kunai, and the bird dies and explodes within 0.3 s
        // without costing the player health. Its object then compares equal to null once it is
        // destroyed.
        Host.Click(bird.transform.position.x > PlayerX ? "ThrowRight" : "ThrowLeft");
        Assert.True(ArenaScene.PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Throw"));
        Host.Run(0.15f);
        Assert.Equal(9, DataScript.Instance.GetKunai());
        Assert.Equal(9, run.currentKunai);
        Assert.Contains(Host.All, o => o.tag == "Kunai");
        Assert.True(RunUntil(() => bird.GetComponent<BomBirdHealth>().isDie, 0.3f));
        Assert.True(bird.GetComponent<BomBird>().isExplosion);
        Assert.Equal(3, HP);
        Host.Run(0.6f);
        Assert.True(bird == null);

        // A second throw within the cooldown is refused. With 0 kunai a ready throw is refused
        // too, and the Throw animation does not start.
        Host.Click("ThrowLeft");
        Host.Run(0.2f);
        Assert.Equal(9, DataScript.Instance.GetKunai());
        DataScript.Instance.SetKunai(0);
        Host.Run(2);
        Host.Click("ThrowLeft");
        Host.Run(0.2f);
        Assert.False(ArenaScene.PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Throw"));
        Assert.Equal(0, DataScript.Instance.GetKunai());
    }

    [Theory]
    [InlineData("ButtonSkill1Left", "Skill1", "left")]
    [InlineData("ButtonSkill1Right", "Skill1", "right")]
    [InlineData("ButtonSkill2Left", "Skill2", "left")]
    [InlineData("ButtonSkill2Right", "Skill2", "right")]
    [InlineData("ButtonSkill2Side", "SkillTwoSide", "left")]
    public void Skills_AButtonStartsItsSkill_AndItsOwnCooldown_LocksAttackAndThrow_TheFinishEventFreesThemAndRestartsTheCooldown(
        string button, string state, string facing)
    {
        Arena(waves: false);
        // For the right-hand buttons and the two-side skill, the player first taps to the left and
        // waits, so a skill that needs to turn is really tested.
        if (facing == "right" || state == "SkillTwoSide") { Tap(PlayerX - 1); Host.Run(1); } // turned away first
        SkillButton skill = Host.Find(button).GetComponent<SkillButton>();
        Assert.True(Host.Click(button));
        Assert.True(ArenaScene.PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName(state));
        Assert.Equal(facing, ArenaScene.Player.GetComponent<DirectionControl>().currentDirection);
        Assert.False(AttackScript.Instance.canAttack);
        Assert.False(ThrowScript.Instance.canThrow);
        Assert.True(ControllerUseSkill.Instance.isUsingOneSkill);
        Assert.Equal(1, skill.foreGround.fillAmount);
        Assert.False(skill.CanUseSkill()); // its own cooldown restarts, not only the other side's
        // A second click 0.3 s in leaves the fill at 1, so the running skill is not restarted.
        Host.Run(0.3f);
        Host.Click(button);
        Assert.Equal(1, skill.foreGround.fillAmount);
        // By 0.8 s the skill's finish event has freed attack and throw and returned to Idle. Its
        // cooldown has restarted, so a click now starts nothing until coolTimeMax has passed.
        Host.Run(0.5f);
        Assert.True(AttackScript.Instance.canAttack);
        Assert.True(ThrowScript.Instance.canThrow);
        Assert.False(ControllerUseSkill.Instance.isUsingOneSkill);
        Assert.True(ArenaScene.PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
        Assert.False(skill.CanUseSkill());
        Host.Click(button);
        Assert.False(ArenaScene.PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName(state));
        Host.Run(skill.coolTimeMax);
        Assert.True(skill.CanUseSkill());
        NoExceptions();
    }

    [Fact]
    public void Skills_CancelSkill_ReleasesTheSkillLock()
    {
        Arena(waves: false);
        Host.Click("ButtonSkill1Right");
        ControllerUseSkill.Instance.CancelSkill();
        Assert.False(ControllerUseSkill.Instance.isUsingOneSkill);
        NoExceptions();
    }

    [Fact]
    public void BombBird_FliesAtThePlayer_ExplodesOnHim_AndIsRemoved()
    {
        Arena(waves: false);
        GameObject bird = Spawn(3);
        // The bird needs at most 4 s to reach and hit the player. It shows its Explosion state and
        // is removed within 0.6 s, leaving 2 health.
        Assert.True(RunUntil(() => HP < 3, 4));
        Assert.True(bird.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Explosion"));
        Assert.True(bird.GetComponent<BomBirdHealth>().isDie && bird.GetComponent<BomBird>().isExplosion);
        Assert.True(RunUntil(() => bird == null, 0.6f));
        Assert.Equal(2, HP);
    }

    [Fact]
    public void Deidara_AppearsThrowsABombBirdAtThePlayer_ThenWalks()
    {
        Arena(waves: false);
        // Deidara stands still after appearing, throws a bird within half a second that closes on
        // the player, then walks again within 1.5 s. The bird is marked dead after it hits.
        GameObject deidara = Spawn(4);
        Host.Run(0.3f);
        Assert.False(deidara.GetComponent<EnemyMove>().enabled);
        Assert.True(RunUntil(() => Host.Find("DeidaraBombBird(Clone)") != null, 0.5f));
        GameObject bird = Host.Find("DeidaraBombBird(Clone)");
        float start = bird.transform.position.x;
        Host.Run(0.2f);
        Assert.True(Math.Abs(bird.transform.position.x - PlayerX) < Math.Abs(start - PlayerX));
        Assert.True(RunUntil(() => deidara.GetComponent<EnemyMove>().enabled, 1.5f));
        Assert.True(RunUntil(() => HP < 3, 3));
        Assert.True(bird.GetComponent<BombBirdOfDeidara>().isDie);
        NoExceptions();
    }

    [Fact]
    public void AppearingEnemy_StandsUntilItsAppearEvent_ThenWalksUp()
    {
        Arena(waves: false);
        GameObject enemy = Spawn(6);
        float x = enemy.transform.position.x;
        // The enemy keeps its exact position for 0.4 s and has moved toward the player by 0.9 s.
        Host.Run(0.4f);
        Assert.Equal(x, enemy.transform.position.x);
        Host.Run(0.5f);
        Assert.True(Math.Abs(enemy.transform.position.x - PlayerX) < Math.Abs(x - PlayerX));
    }

    // Rock Lee's open gate (character 4) makes each strike a 5-unit dash, which leaves the enemy behind.
    [Theory]
    [InlineData("Ninja", 1, true)]
    [InlineData("Kabuto", 5, true)]
    [InlineData("Kabuto", 5, false)]
    public void LeavingTheView_ALivingEnemyOutrunCountsAsKilled_KabutoOnlyWhileTeleporting(string name, int type, bool teleporting)
    {
        Arena(4);
        // The wait lets the gate skill finish so that attacks are allowed again.
        Host.Click("ButtonSkill2Side");
        RunUntil(() => AttackScript.Instance.canAttack && !ControllerUseSkill.Instance.IsUsingOneSkill(), 1);
        GameObject enemy = Spawn(type);
        Assert.StartsWith(name, enemy.name);
        // Kabuto's teleport clip would raise isTeleport; the stand-in's clips carry events only.
        if (enemy.GetComponent<KabutoHealth>() is KabutoHealth kabuto) kabuto.isTeleport = teleporting;
        // The tap is the enemy's position mirrored through the player, so the dash goes away from
        // it; for example, a player at 0 and an enemy at 3 give a tap at -3.
        Tap(2 * PlayerX - enemy.transform.position.x);
        Host.Run(0.5f);
        // An enemy that is left out of view counts as one kill and is destroyed only when
        // teleporting is set; for Ninja it is always set.
        Assert.Equal(teleporting, enemy == null);
        Assert.Equal(teleporting ? 1 : 0, Spawner.instance.level.killedEnemy);
    }

    [Fact]
    public void Wrap_TheCameraFollowsThePlayer_AnEnemyWalkingOutAtOneEdgeComesBackAtTheOther_TheStripFollows()
    {
        Arena(waves: false);
        GeneratorBackgroundScript strip = Host.Find("Background").GetComponent<GeneratorBackgroundScript>();
        // Eight dashes to the right. After each, the camera's x equals the player's x and some
        // background lies within 12 units of him.
        for (int i = 0; i < 8; i++)
        {
            RunUntil(() => AttackScript.Instance.canAttack, 2);
            Tap(PlayerX + 5);
            Host.Run(0.2f);
            Assert.Equal(PlayerX, ArenaScene.Camera.transform.position.x);
            Assert.Contains(strip.currentBackgrounds, t => Math.Abs(t.transform.position.x - PlayerX) <= 12);
        }
        Assert.True(PlayerX > 10);
        // Every background tile ends within 12.5 units of the player and has a sprite.
        Assert.All(strip.currentBackgrounds, t => Assert.InRange(t.transform.position.x - PlayerX, -12.5f, 12.5f));
        Assert.All(strip.currentBackgrounds, t => Assert.NotNull(t.GetComponent<SpriteRenderer>().sprite));

        GameObject enemy = SpawnOn(1);
        enemy.SendMessage("SetSide", "left"); // turned away from the player: it walks toward +x
        // An enemy sent away to +x must reappear behind the player, 8 to 9.5 units away, within 3
        // s, and wrapping around does not count as a kill.
        Assert.True(RunUntil(() => enemy.transform.position.x < PlayerX, 3));
        Assert.InRange(PlayerX - enemy.transform.position.x, 8, 9.5f);
        WalkUp(enemy, 2);
        Assert.Equal(0, Spawner.instance.level.killedEnemy);
        NoExceptions();
    }

    [Fact]
    public void Pause_EscapeOrThePauseButton_Pauses_ResumeGoesOn_QuitBanksTheCoinsAndLoadsTheMenu()
    {
        GameManagerTest run = Arena(waves: false);
        SetDrop(0, 0, 1, 1);
        Kill(Spawn(1));
        Host.Key(KeyCode.Escape);
        Host.Step();
        Assert.Equal(GameState.Paused, State);
        // Pausing sets timeScale to 0, so a tap moves the player by nothing for half a second.
        Assert.Equal(0, Time.timeScale);
        Assert.True(run.pausePanel.activeSelf);
        float x = PlayerX;
        Tap(PlayerX + 5);
        Host.Run(0.5f);
        Assert.Equal(x, PlayerX);
        Assert.True(Host.Click("Resume"));
        Assert.Equal(GameState.Game, State);
        Assert.Equal(1, Time.timeScale);
        Assert.False(run.pausePanel.activeSelf);
        Assert.True(Host.Click("Pause"));
        Assert.Equal(GameState.Paused, State);
        // Quitting from pause loads the menu with timeScale back at 1 and banks the run's 10
        // coins: 3000 + 10.
        Assert.True(Host.Click("Quit"));
        Host.Step();
        Assert.Equal(0, Host.Scene);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(3010, DataScript.Instance.GetCoin());
    }

    [Fact]
    public void Continue_YesSpendsALifeAndReloadsTheArena()
    {
        GameManagerTest run = Arena(waves: false, before: data => data.SetLife(2));
        // The panel is opened directly. Yes spends one of the 2 lives and reloads scene 1 with a
        // new GameManagerTest in play.
        ArenaScene.ContinuePanel.SetActive(true); // nothing in src/ opens it (reported)
        Assert.Equal("You have 2", Host.Find("ContinueMessage").GetComponent<Text>().text);
        Assert.Equal(GameState.Continue, State);
        Assert.True(Host.Click("ContinueYes"));
        Host.Step();
        Assert.Equal(1, DataScript.Instance.GetLife());
        Assert.Equal(1, Host.Scene);
        Assert.NotSame(run, GameManagerTest.instance);
        Assert.Equal(GameState.Game, State);
    }

    [Fact]
    public void Continue_NoEndsTheRun_EscapeThenBanksTheCoinsAndReturnsToTheMenu()
    {
        GameManagerTest run = Arena(waves: false);
        SetDrop(0, 0, 1, 1);
        Kill(Spawn(1));
        ArenaScene.ContinuePanel.SetActive(true); // nothing in src/ opens it (reported)
        // No ends the run at once and stores level 1 and the high score. Escape and two frames
        // then return to the menu with 3010 coins.
        Assert.True(Host.Click("ContinueNo"));
        Assert.Equal(GameState.GameOver, State);
        Assert.True(run.gameOverGroup.activeSelf);
        Assert.False(ArenaScene.ContinuePanel.activeSelf);
        Assert.Equal(1, DataScript.Instance.GetCurrentLevel());
        Assert.Equal(1, DataScript.Instance.GetHighScore());
        Host.Key(KeyCode.Escape);
        Host.Step();
        Host.Step();
        Assert.Equal(0, Host.Scene);
        Assert.Equal(3010, DataScript.Instance.GetCoin());
    }

    [Fact]
    public void RewardVideo_ThroughAdsStandIn_OnTheGameOverPanel_DoublesTheRunsCoins()
    {
        GameManagerTest run = Arena(waves: false);
        SetDrop(0, 0, 1, 1);
        Kill(Spawn(1));
        Die();
        // The reward button hides itself, Yes doubles the run's 10 coins to 20, and Home banks
        // them: 3000 + 20.
        Assert.True(Host.Click("RewardVideo"));
        Assert.False(Host.Find("RewardVideo").activeSelf);
        Assert.True(Host.Click("Yes"));
        Assert.Equal(20, run.currentCoin);
        Assert.False(Host.Find("RewardPanel").activeSelf);
        Assert.True(Host.Click("Home"));
        Host.Step();
        Assert.Equal(3020, DataScript.Instance.GetCoin());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Ads_ThroughAdsStandIn_BannerOnlyOffPlay_InterstitialAtMostEvery30s_NoneAfterRemoveAds(bool removeAds)
    {
        Arena(waves: false, before: data => { if (removeAds) data.RemoveAds(); });
        // Even after ShowBanner the banner stays hidden during play. Pausing shows it unless ads
        // were removed, and resuming hides it again.
        Assert.False(BannerShown);
        AdmobManager.Instance.ShowBanner();
        Assert.False(BannerShown);
        Host.Key(KeyCode.Escape);
        Host.Step();
        Assert.Equal(!removeAds, BannerShown);
        Host.Click("Resume");
        Assert.False(BannerShown);

        int shown = InterstitialAd.ShowCount;
        for (int round = 0; round < 2; round++)
        {
            // Round 0 comes 31 s of the wall clock (which AdmobManager reads) after the last one.
            if (round == 0)
                typeof(AdmobManager).GetField("lastTime", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(AdmobManager.Instance, DateTime.UtcNow.AddSeconds(-31));
            // The second round reloads the arena and quits again well within 30 s of the first
            // show. The count must still be one more than at the start, or unchanged with ads
            // removed.
            if (round == 1) { Host.LoadScene(1); Host.Step(); }
            Host.Click("Pause");
            Host.Click("Quit");
            Host.Run(0.6f);
            Assert.Equal(removeAds ? shown : shown + 1, InterstitialAd.ShowCount);
        }
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Sounds_EachEffectPlaysItsClipOnceThroughAOneShotSource_NoneWithSoundOff(bool soundOn)
    {
        Arena(waves: false);
        if (!soundOn) SoundManager.Instance.OnOffSound();
        // This collects every public AudioClip field of the SoundManager. Each public
        // parameterless Make method declared there must play exactly one clip from that list, or
        // nothing with sound off.
        var clips = typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioClip))
            .Select(f => (AudioClip)f.GetValue(SoundManager.Instance)).ToList();
        foreach (MethodInfo effect in typeof(SoundManager).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(m => m.Name.StartsWith("Make") && m.GetParameters().Length == 0))
        {
            Host.PlayedClips.Clear();
            effect.Invoke(SoundManager.Instance, null);
            Assert.Equal(soundOn ? 1 : 0, Host.PlayedClips.Count);
            if (soundOn) Assert.Contains(Host.PlayedClips[0], clips);
        }
        // With sound on, a One shot audio object exists, and none is left after 1.1 s.
        Assert.Equal(soundOn, Host.All.Any(o => o.name == "One shot audio"));
        Host.Run(1.1f);
        Assert.DoesNotContain(Host.All, o => o.name == "One shot audio");
    }

    [Fact]
    public void Rules_LevelInfo_LevelOneIsTenPlainEnemies_LevelTwoTwoPlainAndThreeTough_FinishedAtTheExactKillCount()
    {
        LevelInfo one = new LevelInfo(1), two = new LevelInfo(2);
        Assert.Equal(10, one.CountEnemy());
        Assert.Equal(new[] { 1 }, one.enemies.Select(e => e.GetType()));
        Assert.Equal(0.8f, one.enemies[0].timeMax);
        Assert.Equal(5, two.CountEnemy());
        Assert.Equal(new[] { 1, 2 }, two.enemies.Select(e => e.GetType()));
        EnemyInfo tough = two.enemies[1];
        // While isSpawnming is set the tough enemy cannot be generated. Once it is clear, exactly
        // three can be generated before generation is complete.
        tough.isSpawnming = true;
        Assert.False(tough.CanGenEnemy());
        tough.isSpawnming = false;
        for (int i = 0; i < 3; i++) { Assert.True(tough.CanGenEnemy()); tough.GenEnemy(); }
        Assert.False(tough.CanGenEnemy());
        Assert.True(tough.IsGenComplete());
        // Level 2 finishes at exactly its count of 5 kills, not after 4.
        for (int i = 0; i < 4; i++) two.KillEnemy();
        Assert.False(two.IsLevelFinish());
        two.KillEnemy();
        Assert.True(two.IsLevelFinish());
    }

    [Fact]
    public void Rules_HealthBar_MaxFromTheStoredHealth_FillFollowsAndClamps_HealingCapsAtMax()
    {
        Arena(waves: false, before: data => data.BuyUpgradeHealth());
        HealthBarScript bar = HealthBarScript.instance;
        // One upgrade gives a maximum of 4. The scale is current over maximum, so losing 1 leaves
        // 0.75. A loss of 9 clamps at 0, and a gain of 20 caps health at 4, giving a scale of 1.
        Assert.Equal(4, bar.max_Health);
        bar.DecreaseHealth(1);
        Host.Step();
        Assert.Equal(0.75f, bar.healthBar.transform.localScale.x, 3);
        bar.DecreaseHealth(9);
        Host.Step();
        Assert.Equal(0, bar.healthBar.transform.localScale.x);
        bar.IncreaseHealth(20);
        Host.Step();
        Assert.Equal(4, bar.current_Health);
        Assert.Equal(1, bar.healthBar.transform.localScale.x);
    }

    [Fact]
    public void Rules_Cooldowns_TheKunaiAndSkillFillsCountDownToReady()
    {
        Arena(waves: false);
        KunaiButton kunai = ArenaScene.KunaiButton;
        // The kunai button starts in its cooldown with a fill of 0.7 to 0.8, and is ready with an
        // empty fill by 1.6 s.
        Assert.False(kunai.CanUseKunai());
        Assert.InRange(kunai.foreGround.fillAmount, 0.7f, 0.8f);
        Host.Run(1.6f);
        Assert.True(kunai.CanUseKunai());
        Assert.Equal(0, kunai.foreGround.fillAmount);

        SkillButton skill = ButtonSkill1Right.Instance;
        Assert.True(skill.CanUseSkill());
        Host.Click("ButtonSkill1Right");
        // The 0.6 s lets the skill finish, which restarts its cooldown. Half of coolTimeMax later
        // the fill is about 0.5, and the left button shows the same fill to one decimal place.
        Host.Run(0.6f);
        Host.Run(skill.coolTimeMax / 2);
        Assert.InRange(skill.foreGround.fillAmount, 0.45f, 0.55f);
        Assert.Equal(skill.foreGround.fillAmount, ButtonSkill1Left.Instance.foreGround.fillAmount, 1);
        Host.Run(skill.coolTimeMax / 2 + 0.1f);
        Assert.True(skill.CanUseSkill());
    }
}
