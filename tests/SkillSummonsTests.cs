// The summon kits (example/KitsSummons.cs): each character's arena loaded from the menu, a
// type-1 enemy from the spawner walked within reach, the skill started from its HUD button, and
// the skill's own scripts and clip events (engine stand-in) kill it and give control back.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkillSummonsTests : ArenaTest
{
    // The arena of that character with the waves off, and one enemy walked within 2.5 of the player.
    EnemyHealth Arena(int character)
    {
        // Called through base because this Arena hides the inherited one with a different return
        // type.
        base.Arena(character);
        return WalkUp(Spawn(), 2.5f).GetComponent<EnemyHealth>();
    }

    // "Skill1"/"Skill2" click the button on the enemy's side; "Skill2Side" the two-side button.
    static SkillButton Use(string skill, EnemyHealth toward)
    {
        // Skill2Side has one button with no side suffix; otherwise an enemy strictly to the right
        // picks Right, and any other position picks Left.
        string name = "Button" + skill + (skill == "Skill2Side" ? "" :
            toward.transform.position.x > PlayerX ? "Right" : "Left");
        Assert.True(Host.Click(name));
        Host.Step();
        // Returns the clicked button so its cooldown can be checked once the skill ends.
        return Host.Find(name).GetComponent<SkillButton>();
    }

    /// <summary>
    /// Matches by name over every object, so one active clone of that name is enough; false when
    /// all are hidden or none exist.
    /// </summary>
    static bool Shown(string name) => Host.All.Any(o => o.name == name && o.activeInHierarchy);

    // The enemy died by the skill (score 1), control came back, the cooldown restarted, nothing threw.
    static void AssertKilledAndBack(EnemyHealth enemy, SkillButton button)
    {
        // A destroyed enemy compares equal to null in Unity, so an enemy removed by the skill also
        // passes.
        Assert.True(enemy == null || enemy.isDie);
        Assert.Equal("1", GameManagerTest.instance.scoreLabel.GetComponent<Text>().text);
        // Both attacking and throwing must come back within 2 before control counts as returned.
        Assert.True(RunUntil(() => AttackScript.Instance.canAttack && ThrowScript.Instance.canThrow, 2));
        Assert.False(ControllerUseSkill.Instance.IsUsingOneSkill());
        Assert.True(button.isActive && button.coolTime > 0);
        // "no receiver" lines catch clip events that reached no script method.
        Assert.DoesNotContain(Host.LogLines, l => l.Contains("Exception") || l.Contains("no receiver"));
    }

    [Theory]
    [InlineData(11, "Skill2Side", "SakuraCrack")]   // SumonWoodDefend.SumonSakuraEffect, SumonObjectScript.HideGroundEffect
    [InlineData(21, "Skill2", "WoodSpikes")]        // SumonWoodSkill2.InitWoodTwo
    [InlineData(24, "Skill1", "FireMask")]          // GenSkillObjectScript.ShowSkillObject1
    [InlineData(24, "Skill2", "WindMask")]          // GenSkillObjectScript.ShowSkillObject2
    [InlineData(36, "Skill1", "HakuIce(Clone)")]    // GenObjectOneTime.GenObject, HakuIce2Object.Appear
    [InlineData(39, "Skill2Side", "ShinraTensei(Clone)")] // GenObjectOneTime.GenObject, PainCenter
    public void SkillObject_ShownByClipEvent_KillsEnemy(int character, string skill, string skillObject)
    {
        EnemyHealth enemy = Arena(character);
        SkillButton button = Use(skill, enemy);
        Assert.False(AttackScript.Instance.canAttack);
        // The object must appear within 1 of the click and be hidden 1.5 later.
        Assert.True(RunUntil(() => Shown(skillObject), 1));
        Host.Run(1.5f);
        Assert.False(Shown(skillObject));
        AssertKilledAndBack(enemy, button);
    }

    [Fact]
    public void HashiramaWoodDragon_HealsTwo_AndKills()
    {
        EnemyHealth enemy = Arena(21);
        // With full health at 3, losing 2 leaves 1, so the heal of two brings it back to exactly
        // 3.
        HealthBarScript.instance.DecreaseHealth(2);
        SkillButton button = Use("Skill1", enemy);
        Host.Run(1.5f);
        Assert.Equal(3, HealthBarScript.instance.current_Health);
        Assert.False(Shown("WoodDragon"));
        AssertKilledAndBack(enemy, button);
    }

    [Fact]
    public void HashiramaWoodWall_StakesKill_WallHidesAtFinish_StakesReturn()
    {
        EnemyHealth enemy = Arena(21);
        SkillButton button = Use("Skill2Side", enemy);
        Host.Run(0.6f);
        Transform stake = Host.Find("Stake0").transform, home = Host.Find("StakePoint0").transform;
        // After 0.6 the stake is more than 1 from its point, meaning it went out; 1 later it is
        // back on that point's x to 3 decimals.
        Assert.True(Math.Abs(stake.position.x - home.position.x) > 1);
        Host.Run(1f);
        Assert.False(Shown("WoodWall"));
        Assert.Equal(home.position.x, stake.position.x, 3);
        AssertKilledAndBack(enemy, button);
    }

    [Fact]
    public void TsunadeKatsuyu_SummonedUnderHer_AcidKills_SlugLeaves()
    {
        EnemyHealth enemy = Arena(18);
        SkillButton button = Use("Skill2Side", enemy);
        Host.Run(0.5f);
        GameObject slug = Host.Find("Katsuyu");
        // The slug appears at the player's x, at height -1.
        Assert.Equal(-1f, slug.transform.position.y);
        Assert.Equal(PlayerX, slug.transform.position.x);
        Assert.True(RunUntil(() => Shown("Acid"), 0.5f));
        Host.Run(1.5f);
        Assert.False(Shown("Katsuyu") || Shown("Acid"));
        AssertKilledAndBack(enemy, button);
    }

    [Fact]
    public void HokageSummon_FromItsOwnButton_FiresKill_ButtonCoolsDownAfter()
    {
        EnemyHealth enemy = Arena(23);
        // Clicked by its own name, since this button has no side or Skill prefix.
        Assert.True(Host.Click("ButtonSumonSkill"));
        Host.Run(0.6f);
        SkillButton button = Host.Find("ButtonSumonSkill").GetComponent<SkillButton>();
        Assert.False(button.isActive || AttackScript.Instance.canAttack || ThrowScript.Instance.canThrow);
        // Counts the shown objects among Fire0 to Fire3: all 4 during the summon, 0 after.
        int Fires() => Enumerable.Range(0, 4).Count(i => Shown("Fire" + i));
        Assert.Equal(4, Fires());
        Host.Run(1.2f);
        Assert.Equal(0, Fires());
        AssertKilledAndBack(enemy, button);
    }

    [Fact]
    public void Susanoo_StrikesAhead_ItsHideGivesControlBack()
    {
        EnemyHealth enemy = Arena(34);
        SkillButton button = Use("Skill1", enemy);
        Host.Run(0.6f);
        Assert.True(Shown("SusanooGiant"));
        Assert.Contains(SoundManager.Instance.skill, Host.PlayedClips);
        Host.Run(0.5f);
        // Still locked 1.1 after the click: control comes back only with the giant's hide.
        Assert.False(AttackScript.Instance.canAttack);
        Host.Run(0.5f);
        Assert.False(Shown("SusanooGiant"));
        AssertKilledAndBack(enemy, button);
    }

    [Fact]
    public void Konan_UntouchableAndScoreHidden_PapersKill_ThenNormal()
    {
        EnemyHealth enemy = Arena(35);
        SkillButton button = Use("Skill2Side", enemy);
        Host.Run(0.8f);
        GameObject score = GameManagerTest.instance.scoreLabel;
        // Calling Dying directly stands for a blow; health stays at 3 because the player is
        // untouchable.
        Health.Instance.Dying("right"); // an enemy's blow
        Assert.Equal(3, HealthBarScript.instance.current_Health);
        Assert.False(score.activeSelf);
        Assert.True(Shown("KonanCenter"));
        // The score label returning within 4 marks the end of the untouchable phase.
        Assert.True(RunUntil(() => score.activeSelf, 4));
        Assert.True(Health.Instance.canGetHit);
        Host.Run(0.5f);
        Assert.False(Shown("KonanCenter"));
        AssertKilledAndBack(enemy, button);
    }

    [Fact]
    public void HakuMirror_ClonesCutBothWays_HakuReappears()
    {
        EnemyHealth enemy = Arena(36);
        SkillButton button = Use("Skill2Side", enemy);
        Host.Run(0.8f);
        Assert.True(Shown("HakuMid") && Shown("IceMirror"));
        // Only existence is checked, not visibility, so a clone that has already hidden still
        // counts.
        Assert.True(RunUntil(() => Host.All.Any(o => o.name == "HakuInMirror(Clone)"), 0.5f));
        Assert.True(RunUntil(() => ArenaScene.PlayerAnimator.GetCurrentAnimatorStateInfo(0).IsName("HakuAppear"), 2.5f));
        Host.Run(0.6f);
        Assert.False(Shown("HakuMid") || Shown("IceMirror"));
        AssertKilledAndBack(enemy, button);
    }

    [Fact]
    public void Snakes_StrikeBothSides_RightSnakeEndsTheSkill_BothHide()
    {
        EnemyHealth enemy = Arena(37);
        SkillButton button = Use("Skill2Side", enemy);
        Host.Run(0.5f);
        Assert.True(Shown("SnakeLeft") && Shown("SnakeRight") && Shown("SnakeRightDust"));
        // The left snake sits exactly 2 left of the player.
        Assert.Equal(PlayerX - 2, Host.Find("SnakeLeft").transform.position.x, 3);
        Host.Run(1.2f);
        Assert.False(Shown("SnakeLeft") || Shown("SnakeRight"));
        AssertKilledAndBack(enemy, button);
    }

    [Fact]
    public void Snakes_APlayerKilledWhileTheyStrike_StaysDeadWhenTheRightSnakeEndsTheSkill()
    {
        EnemyHealth enemy = Arena(37);
        // Health drops from 3 to 1, so the blow below kills.
        HealthBarScript.instance.DecreaseHealth(2);
        Use("Skill2Side", enemy);
        Host.Run(0.5f);
        Health.Instance.Dying("right"); // an enemy's blow
        Host.Run(1.2f);
        // Skill2Side active again shows the finish ran, and isDie must still be true: ending the
        // skill does not revive the player.
        Assert.True(ButtonSkill2Side.Instance.isActive); // the skill's finish ran
        Assert.True(Health.Instance.isDie);
    }

    [Fact]
    public void RaseganGuard_SlowsTime_SphereKills_TimeResumes()
    {
        EnemyHealth enemy = Arena(38);
        SkillButton button = Use("Skill2Side", enemy);
        Host.Run(0.3f);
        // Time is halved 0.3 after the click and back to 1 2 later.
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(Shown("RaseganSphere"));
        Host.Run(2f);
        Assert.Equal(1f, Time.timeScale);
        AssertKilledAndBack(enemy, button);
    }
}
