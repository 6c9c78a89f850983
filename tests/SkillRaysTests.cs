// The ray, dash, buff and guard kits (example/KitsRays.cs): each character's skill through the HUD
// buttons, the player's clip events and the game's own scripts, in the arena of that character.
using System;
using UnityEngine;
using Xunit;

public class SkillRaysTests : ArenaTest
{
    /// <summary>
    /// Resolved through ArenaScene on every read, so it always refers to the player of whichever
    /// arena the test loaded last.
    /// </summary>
    static GameObject Player => ArenaScene.Player;
    /// <summary>
    /// Reads only animator layer 0 and matches the current state, so a state still blending in does
    /// not count yet.
    /// </summary>
    static bool In(Animator a, string state) => a.GetCurrentAnimatorStateInfo(0).IsName(state);
    static bool Playing(string state) => In(ArenaScene.PlayerAnimator, state);
    /// <summary>
    /// The end-of-skill condition used throughout: attacking is allowed again and
    /// ControllerUseSkill reports no skill running.
    /// </summary>
    static bool ControlBack => AttackScript.Instance.canAttack && !ControllerUseSkill.Instance.IsUsingOneSkill();

    // A type-1 enemy spawned beside the player, facing him, let come within reach.
    static EnemyHealth Enemy(float reach) => WalkUp(Spawn(), reach).GetComponent<EnemyHealth>();

    // The left or right button of a skill, toward the enemy.
    static void Use(string skill, EnemyHealth toward)
    {
        // The side is chosen by x alone: Right only when the enemy is strictly right of the
        // player, so an enemy at the same x gets the Left button. The click must succeed before
        // anything is stepped.
        Assert.True(Host.Click(skill + (toward.transform.position.x > PlayerX ? "Right" : "Left")));
        // One step lets the click's handlers run, so callers can check the skill's first clip
        // right after this returns.
        Host.Step();
    }

    /// <summary>
    /// Takes a full button name, for two-sided buttons or to force a side whatever the enemy's
    /// position.
    /// </summary>
    static void Use(string button)
    {
        Assert.True(Host.Click(button));
        Host.Step();
    }

    [Fact]
    public void Naruto_KyubiRay_KillsTheEnemyAhead_AndGivesControlBack()
    {
        Arena(1);
        EnemyHealth enemy = Enemy(3);
        Use("ButtonSkill1", enemy);
        Assert.True(Playing("Kyubi"));
        // Attacking is locked from the click's own step, before any clip event has run.
        Assert.False(AttackScript.Instance.canAttack);
        Assert.True(RunUntil(() => enemy.isDie, 0.6f));
        // A score of exactly 1 shows the kill was counted once, not once per hit.
        Assert.Equal(1, Score);
        Assert.True(RunUntil(() => ControlBack, 0.6f));
        // Both side buttons must be cooling although only one was clicked, so the pair shares one
        // cooldown.
        Assert.True(ButtonSkill1Left.Instance.coolTime > 2 && ButtonSkill1Right.Instance.coolTime > 2);
        NoErrors();
    }

    [Fact]
    public void Naruto_KyubiGuard_TakesAHitWhileButtonSkill2SideIsReady_TheNextOneCostsHealth()
    {
        Arena(1);
        EnemyHealth enemy = Enemy(2);
        // No button is clicked here: the ready Skill2Side is the precondition, and the enemy's own
        // attack is expected to start the guard clip.
        Assert.True(ButtonSkill2Side.Instance.CanUseSkill());
        Assert.True(RunUntil(() => Playing("KyubiDefend"), 2));
        // Still at full health, so the blow that triggered the guard was absorbed.
        Assert.Equal(3, HP);
        Assert.True(RunUntil(() => ControlBack, 1));
        // The guard used up the Skill2Side cooldown, so the next blow meets no guard and takes
        // health from 3 to 2, and the enemy survives because the guard does not strike back.
        Assert.False(ButtonSkill2Side.Instance.CanUseSkill());
        Assert.True(RunUntil(() => HP == 2, 2));
        Assert.False(enemy.isDie);
        NoErrors();
    }

    [Fact]
    public void Neji_Rotation_KillsAroundHim_UntouchableWhileItRuns()
    {
        Arena(3);
        EnemyHealth enemy = Enemy(2.2f);
        Use("ButtonSkill1", enemy);
        // The player must become untouchable within 0.3 of the click, before the kill is checked.
        Assert.True(RunUntil(() => !Health.Instance.canGetHit, 0.3f));
        Assert.True(RunUntil(() => enemy.isDie, 0.3f));
        // Still untouchable 0.4 after the kill, so protection outlasts the hit itself and only
        // returns within the following 0.5.
        Host.Run(0.4f);
        Assert.False(Health.Instance.canGetHit);
        Assert.True(RunUntil(() => Health.Instance.canGetHit, 0.5f));
        Assert.True(RunUntil(() => ControlBack, 0.3f));
        Assert.Equal(3, HP);
        Assert.Equal(1, Score);
        NoErrors();
    }

    [Fact]
    public void RockLee_OpenGate_FastStateKillsInOneLongDash_TheCounterEndsItAndRestartsTheCooldown()
    {
        Arena(4);
        var lee = Player.GetComponent<RockLeeAttackControl>();
        // Taken before the skill starts, so the same object can be checked shown and then hidden.
        GameObject counter = Host.Find("GateCounter");
        Use("ButtonSkill2Side");
        Assert.True(RunUntil(() => lee.isOnFastState, 0.5f));
        Assert.True(counter.activeSelf);
        // The fast state raises the dash distance to 5 from the 1.2 checked after it ends.
        Assert.Equal(5, lee.moveScript.distanceMove);
        Assert.True(RunUntil(() => ControlBack, 0.5f));

        // At 4 away the enemy is out of a normal 1.2 dash but within a fast one.
        EnemyHealth enemy = Enemy(4);
        float x = PlayerX;
        Tap(enemy.transform.position.x);
        Assert.True(Playing("FastMove"));
        Assert.True(RunUntil(() => enemy.isDie, 0.5f));
        // More than 1.5 of travel proves the long dash was used, since a normal dash covers 1.2.
        Assert.True(Math.Abs(PlayerX - x) > 1.5f);

        // Nothing is clicked: the counter ends the fast state on its own within 5.
        Assert.True(RunUntil(() => !lee.isOnFastState, 5));
        Assert.False(counter.activeSelf);
        Assert.Equal(1.2f, lee.moveScript.distanceMove);
        // The cooldown restarts when the fast state ends, not when the skill started.
        Assert.True(ButtonSkill2Side.Instance.isActive && ButtonSkill2Side.Instance.coolTime > 2);
        NoErrors();
    }

    [Theory]
    [InlineData(2)]
    [InlineData(20)]
    public void Sharingan_SlowsTimeThroughMediator_KatonKillsMeanwhile_TheCounterRestoresTime(int character)
    {
        // Runs for characters 2 and 20, which both carry a Mediator.
        Arena(character);
        Mediator mediator = Player.GetComponent<Mediator>();
        // The base speed is saved before the skill so its restoration can be compared exactly.
        float speed = mediator.moveScript.moveSpeed;
        Use("ButtonSkill2Side");
        // Exact float comparison holds because 0.5 and 1 are stored exactly.
        Assert.True(RunUntil(() => Time.timeScale == 0.5f, 0.5f));
        Assert.True(mediator.counter.activeSelf);
        Assert.Equal(2, Spawner.instance.rate);
        // Movement speed doubles while time runs at half, and the spawner rate goes to 2.
        Assert.Equal(2 * speed, mediator.moveScript.moveSpeed);
        Assert.True(RunUntil(() => ControlBack, 0.5f));

        EnemyHealth enemy = Enemy(3);
        Use("ButtonSkill1", enemy);
        Assert.True(RunUntil(() => enemy.isDie, 1));
        Assert.True(RunUntil(() => ControlBack, 1));
        Host.Run(0.2f);
        // Time is still halved 0.2 after another skill gave control back, so using a skill does
        // not end the slow-down.
        Assert.Equal(0.5f, Time.timeScale);

        // Only the counter restores time, within 7, together with the original speed and spawner
        // rate 1.
        Assert.True(RunUntil(() => Time.timeScale == 1, 7));
        Assert.False(mediator.counter.activeSelf);
        Assert.Equal(speed, mediator.moveScript.moveSpeed);
        Assert.Equal(1, Spawner.instance.rate);
        NoErrors();
    }

    [Fact]
    public void Shikamaru_Jump_HoldsInTheAirUntouchable_FallsAndGivesControlBack()
    {
        Arena(9);
        EnemyHealth enemy = Enemy(2);
        Animator enemyClips = enemy.GetComponent<Animator>();
        Rigidbody2D body = Player.GetComponent<Rigidbody2D>();
        Use("ButtonSkill2", enemy);
        Assert.True(RunUntil(() => body.isKinematic, 0.5f));
        // Kinematic with an upward force means the player is held up in the air.
        Assert.True(body.force.y > 0);
        Assert.False(Health.Instance.canGetHit);
        int hp = HP;
        bool attacked = false;
        // The |= keeps a sighting of the enemy's Attack clip across frames, and && reads it after
        // it is set, so an attack seen at any point before landing counts even if the clip has
        // ended by then.
        Assert.True(RunUntil(() => (attacked |= In(enemyClips, "Attack")) && !body.isKinematic, 2));
        Assert.True(attacked);
        // Health is unchanged even though the enemy attacked, so the hit fell while the player was
        // untouchable.
        Assert.Equal(hp, HP);
        Assert.True(Health.Instance.canGetHit);
        Assert.True(RunUntil(() => ControlBack, 0.5f));
        Assert.True(ButtonSkill2Left.Instance.isActive && ButtonSkill2Right.Instance.isActive);
        NoErrors();
    }

    [Fact]
    public void Chidori_DashesThroughTheEnemy_Untouchable_EndSkillGivesControlBack()
    {
        Arena(14);
        EnemyHealth enemy = Enemy(3);
        // side is +1 for an enemy on the right and -1 on the left; with the player at 0 and the
        // enemy at 3 the dash should end at 0 + 4 * 1 = 4, past the enemy.
        float x = PlayerX, side = Math.Sign(enemy.transform.position.x - x);
        Use("ButtonSkill2", enemy);
        Assert.True(RunUntil(() => Playing("SkillMove"), 0.6f));
        // During the dash Health.isDie is set, and the test reads it as the untouchable flag; it
        // must be cleared once control returns.
        Assert.True(Health.Instance.isDie);
        Assert.True(RunUntil(() => enemy.isDie, 0.5f));
        Assert.True(RunUntil(() => Playing("EndSkill"), 0.5f));
        // Compared to 3 decimal places, so the dash length must be exactly 4.
        Assert.Equal(x + 4 * side, PlayerX, 3);
        Assert.True(RunUntil(() => ControlBack, 0.5f));
        Assert.False(Health.Instance.isDie);
        Assert.True(ButtonSkill2Left.Instance.isActive && ButtonSkill2Left.Instance.coolTime > 2);
        NoErrors();
    }

    [Fact]
    public void HidanDash_KillsAlongTheDash_ThenSetNormalAndFinishGiveControlBack()
    {
        Arena(25);
        EnemyHealth enemy = Enemy(3);
        float x = PlayerX, side = Math.Sign(enemy.transform.position.x - x);
        Use("ButtonSkill1", enemy);
        // The flag must be set within 0.3 of the click, before the dash reaches the enemy.
        Assert.True(RunUntil(() => Health.Instance.isDie, 0.3f));
        Assert.True(RunUntil(() => enemy.isDie, 0.6f));
        Assert.True(RunUntil(() => ControlBack, 1));
        Assert.False(Health.Instance.isDie);
        Assert.Equal(x + 4 * side, PlayerX, 3);
        Assert.True(ButtonSkill1Left.Instance.isActive && ButtonSkill1Left.Instance.coolTime > 2);
        NoErrors();
    }

    // HindanSkill1.DeActiveSkillButton freezes ButtonSkill1Left/Right, the pair its ActiveSkillButton
    // restarts: a Skill2 cooling down when the dash starts goes on cooling down.
    [Fact]
    public void HidanDash_DoesNotFreezeTheSkill2Cooldown()
    {
        Arena(25);
        // Skill2 is used first, so its cooldown is running when the dash starts.
        Use("ButtonSkill2Right");
        Assert.True(RunUntil(() => ControlBack, 1));
        Use("ButtonSkill1Left");
        Assert.True(RunUntil(() => ControlBack, 1.5f));
        // Long enough for the Skill2 cooldown to run out had it kept counting during the dash.
        Host.Run(3.5f);
        // The message tells a frozen button (isActive false) apart from one still cooling.
        Assert.True(ButtonSkill2Right.Instance.CanUseSkill(), "frozen: " + !ButtonSkill2Right.Instance.isActive);
    }

    [Fact]
    public void HidanSword_ShownOnBothSides_KillsTheEnemyItTouches_FinishSumonSkillGivesControlBack()
    {
        Arena(25);
        GameObject sword = Host.Find("HidanSwordBox");
        EnemyHealth enemy = Enemy(2.5f);
        Use("ButtonSkill2Side");
        Assert.True(RunUntil(() => sword.activeSelf, 0.3f));
        // The kill must come within 0.2 of the sword appearing, so it is the sword's touch that
        // kills.
        Assert.True(RunUntil(() => enemy.isDie, 0.2f));
        Assert.True(RunUntil(() => !sword.activeSelf, 0.5f));
        Assert.True(RunUntil(() => ControlBack, 0.6f));
        Assert.True(ButtonSkill2Side.Instance.isActive && ButtonSkill2Side.Instance.coolTime > 2);
        Assert.Equal(1, Score);
        NoErrors();
    }

    [Fact]
    public void Madara_GuardBlocksAHit_HidesForItsDelay_DefendSkillEndsWithFinishDefend()
    {
        Arena(28);
        Use("ButtonSkill2Side");
        Assert.True(Playing("Defend"));
        Assert.False(AttackScript.Instance.canAttack);
        // Control returns once the clip reaches Idle: the guard lives on as its own object, not in
        // the player's state.
        Assert.True(RunUntil(() => Playing("Idle"), 1));
        Assert.True(ControlBack);

        MadaraAutoDefObject guard = Host.Find("MadaraAutoDef").GetComponent<MadaraAutoDefObject>();
        Animator guardClips = guard.GetComponent<Animator>();
        // The enemy is not kept, since only its blows matter here.
        Enemy(2);
        Assert.True(RunUntil(() => In(guardClips, "MadaraDef"), 2));
        Assert.Equal(3, HP);
        // After blocking one blow the guard loses canDef and plays Hide, so the next blow costs
        // one health, and canDef returns within 3.
        Assert.True(RunUntil(() => !guard.canDef, 0.6f));
        Assert.True(In(guardClips, "Hide"));
        Assert.True(RunUntil(() => HP == 2, 2));
        Assert.True(RunUntil(() => guard.canDef, 3));
        NoErrors();
    }

    [Fact]
    public void Shisui_FastRasegan_DashesToTheEnemy_TheRasenganKillsIt()
    {
        Arena(31);
        GameObject rasengan = Host.Find("GreatRasengan");
        // Spawned farther away than in the other tests, so the skill has to close the distance
        // first.
        EnemyHealth enemy = Enemy(4.5f);
        float x = PlayerX;
        Use("ButtonSkill1", enemy);
        Assert.True(Playing("FastRun"));
        Assert.True(RunUntil(() => Playing("Rasengan"), 0.5f));
        // More than 1 of travel before the Rasengan clip shows that the run moved the player.
        Assert.True(Math.Abs(PlayerX - x) > 1);
        Assert.True(RunUntil(() => rasengan.activeSelf, 0.3f));
        Assert.True(RunUntil(() => enemy.isDie, 0.3f));
        Assert.True(RunUntil(() => ControlBack, 0.6f));
        // The sphere may outlast the return of control, but it must hide within 0.5 of it.
        Assert.True(RunUntil(() => !rasengan.activeSelf, 0.5f));
        NoErrors();
    }
}
