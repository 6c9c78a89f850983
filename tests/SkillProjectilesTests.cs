// The projectile kits (example/KitsProjectiles.cs): in each character's arena an enemy walks up,
// the player clicks the skill button toward it, the clip events run the skill's own script and the
// object it shows or throws kills the enemy; then control and the cooldowns come back.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds one character's arena, spawns a single enemy beside the player, clicks a skill
/// button and then advances the simulation with RunUntil, which runs frames until a condition holds
/// or a time limit passes. Objects are looked up by name, so a clip-spawned instance is found as
/// "Name(Clone)" and a reused scene object by its plain name. The shared enemy field is reassigned
/// when a test spawns a second target, so Enemy and Side always read the latest spawn. Most tests
/// end with AssertKilledAndControlBack, which expects exactly one kill in the run's Score.
/// </summary>
public class SkillProjectilesTests : ArenaTest
{
    /// <summary>
    /// The most recent spawned enemy; Enemy and Side read through it, so reassigning it retargets
    /// both.
    /// </summary>
    GameObject enemy;
    EnemyHealth Enemy => enemy.GetComponent<EnemyHealth>();
    /// <summary>
    /// Appended to button names to click the button facing the enemy; an enemy exactly at PlayerX
    /// counts as "Left".
    /// </summary>
    string Side => enemy.transform.position.x > PlayerX ? "Right" : "Left";

    // The character's arena with no waves; one enemy spawned beside the player walks up to him.
    void Arena(int character, int side = 1, Action first = null)
    {
        base.Arena(character);
        // Runs after the scene is built but before the enemy spawns, so a test can act while no
        // enemy is near.
        first?.Invoke();
        enemy = SpawnNear(side);
    }

    static GameObject SpawnNear(int side) => WalkUp(SpawnOn(side), 2.2f);

    /// <summary>
    /// Matches the exact name and requires the object to be active in the hierarchy, so a hidden,
    /// reused scene object counts as absent and null is returned.
    /// </summary>
    static GameObject Live(string name) => Host.All.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    // The named object, once it is live (within that many seconds).
    static GameObject Appears(string name, float seconds)
    {
        // Asserting here makes a missing object fail at once instead of as a null reference later
        // in the test.
        Assert.True(RunUntil(() => Live(name) != null, seconds));
        return Live(name);
    }

    // The enemy died by the skill, the run counted it, the player has control back and no script threw.
    void AssertKilledAndControlBack(string buttonPair = "ButtonSkill1")
    {
        Assert.True(Enemy.isDie);
        // The tag string is compared exactly as the game spells it.
        Assert.Equal("Dissapear", enemy.tag);
        // Exactly one counted kill, so tests that kill a second enemy check Score themselves
        // instead of calling this again.
        Assert.Equal(1, Score);
        Assert.True(RunUntil(() => AttackScript.Instance.canAttack && !ControllerUseSkill.Instance.isUsingOneSkill, 2));
        Assert.True(ThrowScript.Instance.canThrow);
        Assert.False(Health.Instance.isDie);
        // Only the Left button of the pair is checked for the cooldown, whichever side was
        // clicked.
        SkillButton left = Host.Find(buttonPair + "Left").GetComponent<SkillButton>();
        Assert.True(left.isActive);
        // Right after control returns the cooldown is still running; it must then clear within 3.5
        // seconds.
        Assert.False(left.CanUseSkill());
        Assert.True(RunUntil(left.CanUseSkill, 3.5f));
        // Checked last, so exceptions raised by any earlier step, including the cooldown wait, are
        // caught.
        NoExceptions();
    }

    [Fact]
    public void Jiraiya_FireSkill_ShowsTheFireBall_ItsRayBurnsTheEnemy_AndItHides()
    {
        Arena(19, -1);
        Assert.True(Host.Click("ButtonSkill1" + Side));
        Assert.False(AttackScript.Instance.canAttack);
        // The ball is matched without "(Clone)": it is a scene object made visible, not
        // instantiated.
        Appears("FireBall", 0.5f);
        Assert.Contains(SoundManager.Instance.fire, Host.PlayedClips);
        Assert.True(RunUntil(() => Enemy.isDie, 0.5f));
        Assert.True(RunUntil(() => Live("FireBall") == null, 1.5f));
        AssertKilledAndControlBack();
    }

    // The ball is one scene object, shown again on each cast: its clip restarts and it faces anew.
    [Fact]
    public void Jiraiya_FireSkill_CastAgainTheOtherWay_ReusesTheBall_FacingThatSide_AndItHidesAgain()
    {
        Arena(19, -1);
        Host.Click("ButtonSkill1Left");
        Assert.True(RunUntil(() => Enemy.isDie, 1));
        GameObject ball = Host.Find("FireBall");
        // Waits both for the ball to hide and for the Right button to be usable, because the
        // second cast clicks that button.
        Assert.True(RunUntil(() => !ball.activeSelf && Host.Find("ButtonSkill1Right").GetComponent<SkillButton>().CanUseSkill(), 5));
        // Reassigning enemy makes Enemy refer to the new target on side 1.
        enemy = SpawnNear(1);
        Host.Click("ButtonSkill1Right");
        Assert.True(RunUntil(() => ball.activeSelf, 0.5f));
        // The reused ball must now sit to the right of the player, i.e. it faced the new side.
        Assert.True(ball.transform.position.x > PlayerX);
        Assert.True(RunUntil(() => Enemy.isDie, 0.5f));
        Assert.True(RunUntil(() => !ball.activeSelf, 1.5f));
        // Two kills, one per cast of the same ball.
        Assert.Equal(2, Score);
    }

    [Fact]
    public void ItachiTensei_Amaterasu_BurnsTheEnemyInFront_EndsAfterFourSeconds_AndFreesTheButtons()
    {
        Arena(30, -1);
        Host.Click("ButtonSkill1" + Side);
        GameObject fire = Appears("AmaterasuFire", 0.6f);
        // Signs of both offsets must agree: with the enemy at PlayerX - 2 both signs are -1, so
        // the fire is on the player's left.
        Assert.Equal(Math.Sign(enemy.transform.position.x - PlayerX), Math.Sign(fire.transform.position.x - PlayerX));
        Assert.True(RunUntil(() => Enemy.isDie, 0.2f));
        // One second in, the fire is still up, so the button must still be inactive.
        Host.Run(1);
        Assert.False(Host.Find("ButtonSkill1Left").GetComponent<SkillButton>().isActive); // until the fire hides
        Assert.True(RunUntil(() => !fire.activeSelf, 4));
        AssertKilledAndControlBack();
    }

    [Fact]
    public void Tobirama_WaterDragonSkill_SendsADragonAlongHisFacing_ThatKillsAndIsRemoved()
    {
        Arena(22);
        // Plus or minus one, the direction the dragon is expected to travel.
        float side = Math.Sign(enemy.transform.position.x - PlayerX);
        Host.Click("ButtonSkill1" + Side);
        GameObject dragon = Appears("WaterDragon(Clone)", 0.6f);
        // The dragon's direction string is lower case, unlike the Side suffix.
        Assert.Equal(side > 0 ? "right" : "left", dragon.GetComponent<ItemScript>().direction);
        float x = dragon.transform.position.x;
        Assert.True(RunUntil(() => Enemy.isDie, 0.5f));
        // One frame is enough to see which way the dragon moved from x.
        Host.Step();
        Assert.Equal(side, Math.Sign(dragon.transform.position.x - x));
        // Unity's overloaded equality makes a destroyed object compare equal to null.
        Assert.True(RunUntil(() => dragon == null, 1.5f));
        AssertKilledAndControlBack();
    }

    [Fact]
    public void Zabuza_SwordSkill_SlowsTime_ThenHisDragonKills_TimeAndControlComeBack_Skill2StaysReady()
    {
        Arena(26);
        Host.Click("ButtonSkill1" + Side);
        Assert.True(RunUntil(() => Time.timeScale < 1, 0.3f));
        // Compared to three decimal places, as the slowed value need not be exact in floating
        // point.
        Assert.Equal(0.2f, Time.timeScale, 3);
        Assert.False(AttackScript.Instance.canAttack);
        // Exact equality works because the scale is set back to 1 rather than computed.
        Assert.True(RunUntil(() => Time.timeScale == 1, 1));
        GameObject dragon = Appears("SwordDragon(Clone)", 0.5f);
        Assert.True(RunUntil(() => Enemy.isDie, 0.5f));
        Assert.True(RunUntil(() => !dragon.activeSelf, 1.5f));
        // Uses the ButtonSkill2Left singleton directly rather than a lookup by name.
        Assert.True(ButtonSkill2Left.Instance.CanUseSkill()); // a Skill1: Skill2's cooldown is not restarted
        AssertKilledAndControlBack();
    }

    [Fact]
    public void Kyubi_BeastBomb_UntouchableWhileCharging_TheBombRollsOnEnableMove_AndKills()
    {
        Arena(15);
        Host.Click("ButtonSkill1" + Side);
        Assert.True(RunUntil(() => Health.Instance.isDie, 0.3f)); // enemies cannot target him during the seal
        BombBeastObject bomb = Appears("BeastBomb(Clone)", 0.6f).GetComponent<BombBeastObject>();
        // Once the bomb is out, the player's untouchable flag has been cleared again.
        Assert.False(Health.Instance.isDie);
        // The bomb starts still and only gains speed a moment later.
        Assert.Equal(0, bomb.moveSpeed);
        Assert.True(RunUntil(() => bomb.moveSpeed > 0, 0.4f));
        Assert.True(RunUntil(() => Enemy.isDie, 1));
        Assert.True(RunUntil(() => bomb == null, 2.5f));
        AssertKilledAndControlBack();
    }

    [Fact]
    public void Madara_BlackWaterDragonSkill_DropsAMeteor_ThatKillsTheEnemyBelow_AndHidesOutOfView()
    {
        Arena(33);
        Host.Click("ButtonSkill1" + Side);
        GameObject meteor = Appears("Meteor(Clone)", 0.6f);
        // Above the view at first; it ends below -5 once hidden.
        Assert.True(meteor.transform.position.y > 3);
        Assert.True(RunUntil(() => Enemy.isDie, 1));
        Assert.True(RunUntil(() => !meteor.activeSelf, 1.5f));
        Assert.True(meteor.transform.position.y < -5);
        AssertKilledAndControlBack();
    }

    [Fact]
    public void Naruto_Rasenshuriken_ExplodesOnTheEnemy_AndTheThrownGreatRasenganKillsTheNext()
    {
        Arena(32);
        Host.Click("ButtonSkill1" + Side);
        ExplosionSkillObject shuriken = Appears("Rasenshuriken(Clone)", 0.5f).GetComponent<ExplosionSkillObject>();
        Assert.True(RunUntil(() => Enemy.isDie, 1));
        // The explosion flag is set by the time the enemy is dead.
        Assert.True(shuriken.hasExplosion);
        Assert.True(RunUntil(() => shuriken == null, 1));
        AssertKilledAndControlBack();

        // A second enemy on the other side; Side is recomputed for the Skill2 click.
        enemy = SpawnNear(-1);
        Host.Click("ButtonSkill2" + Side);
        GameObject rasengan = Appears("GreatRasengan(Clone)", 0.5f);
        Assert.Equal(Side.ToLower(), rasengan.GetComponent<ItemScript>().direction);
        Assert.True(RunUntil(() => Enemy.isDie, 1));
        // The Rasengan is in its "Explosion" state when the kill lands.
        Assert.True(rasengan.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Explosion"));
        Assert.True(RunUntil(() => rasengan == null, 1));
        // This second kill is why the shared ending check is not reused here.
        Assert.Equal(2, Score);
        Assert.True(RunUntil(() => AttackScript.Instance.canAttack, 1));
        Assert.True(Host.Find("ButtonSkill2Left").GetComponent<SkillButton>().isActive);
    }

    [Fact]
    public void Gaara_SandWave_InSlowMotion_SetsTimeBack_RollsOverTheEnemy_AndIsRemoved()
    {
        Arena(8);
        Host.Click("ButtonSkill1" + Side);
        Assert.True(RunUntil(() => Time.timeScale < 1, 0.2f));
        // Gaara's slow motion is 0.3, not Zabuza's 0.2.
        Assert.Equal(0.3f, Time.timeScale, 3);
        GameObject wave = Appears("SandWave(Clone)", 1);
        Assert.True(RunUntil(() => Time.timeScale == 1, 1));
        Assert.True(RunUntil(() => Enemy.isDie, 1));
        Assert.True(RunUntil(() => wave == null, 2));
        AssertKilledAndControlBack();
    }

    [Fact]
    public void Temari_WindBlast_JumpsAhead_PushesThroughTheEnemy_AndIsDisabled()
    {
        Arena(5);
        float side = Math.Sign(enemy.transform.position.x - PlayerX);
        Host.Click("ButtonSkill1" + Side);
        GameObject wind = Appears("WindBlast", 0.5f);
        float x = wind.transform.position.x;
        Host.Run(0.3f);
        // 1 from the jump plus 4 × 0.3 = 1.2 gives 2.2; the range allows frame slack, and
        // multiplying by side makes a leftward move positive.
        Assert.InRange((wind.transform.position.x - x) * side, 2.1f, 2.5f); // 1 by Jump, 4 a second
        Assert.True(RunUntil(() => Enemy.isDie, 1));
        Assert.True(RunUntil(() => !wind.activeSelf, 1));
        AssertKilledAndControlBack();
    }

    [Fact]
    public void Kankuro_ThrownSmoke_LetsOutThePuppetClone_WhichKills_ThenTheSmokeGoes()
    {
        Arena(6);
        Host.Click("ButtonSkill1" + Side);
        GameObject smoke = Appears("PuppetSmoke(Clone)", 0.5f);
        Assert.Equal(Side.ToLower(), smoke.GetComponent<Smoke>().direction);
        // Karasu is a scene object shown from the smoke, so it has no "(Clone)" suffix.
        Appears("Karasu", 0.5f);
        Assert.False(Enemy.isDie); // the smoke itself is harmless (isActive off)
        // The clone's facing is read from its WaterDragon component and must match the thrown
        // direction.
        Assert.Equal(Side.ToLower(), Live("Karasu").GetComponent<WaterDragon>().direction);
        Assert.True(RunUntil(() => Enemy.isDie, 0.8f));
        Assert.True(RunUntil(() => smoke == null, 1.5f));
        AssertKilledAndControlBack();
    }

    [Fact]
    public void Minato_ShadowKunai_KillsInFlight_SticksInTheGround_Explodes_AndFreesSkill2()
    {
        Arena(29, -1, () =>
        {
            Assert.True(Host.Click("MinatoThrowRight")); // his kunai button still cools down: refused with the drop sound
            Assert.Contains(SoundManager.Instance.kunaiDrop, Host.PlayedClips);
        });
        Host.Click("ButtonSkill2" + Side);
        ShadowKunai kunai = Appears("ShadowKunai(Clone)", 0.5f).GetComponent<ShadowKunai>();
        Assert.True(RunUntil(() => Enemy.isDie, 0.5f));
        Assert.False(kunai.isOnGround);
        Assert.True(RunUntil(() => kunai.isOnGround, 1));
        // Reference equality: once grounded, the kunai's current origin is the ground origin
        // object itself.
        Assert.Same(kunai.onGroundOrigion, kunai.currentOrigion);
        Assert.True(RunUntil(() => kunai.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Explosion"), 0.5f));
        Assert.True(RunUntil(() => !kunai.gameObject.activeSelf, 0.6f));
        // Hiding resets the grounded flag.
        Assert.False(kunai.isOnGround);
        // The cooldown checks target the Skill2 buttons, since that skill was cast.
        AssertKilledAndControlBack("ButtonSkill2");
    }
}
