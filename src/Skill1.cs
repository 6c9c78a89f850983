/*
 * Handles the left and right triggers of the player's first skill. It checks the animator state,
 * the death flag and the shared ControllerUseSkill lock, then pauses both skill-1 buttons, turns
 * the player, blocks attack and throw, and enters the skill's animation through ChangeToAction.
 * FinishSkillAttack1 undoes these locks, schedules the return to idle and restarts the button
 * cooldowns. Subclasses can override the virtual entry and finish methods, and the static Instance
 * holds the last Skill1 to run Awake.
 */
using UnityEngine;

public class Skill1 : AbstractAction
{
    public float delayToReturnIdle;
    public static Skill1 Instance;
    protected MoveScript moveScript;

    private void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
        base.Start();
        moveScript = GetComponent<MoveScript>();
    }
    public virtual bool UseSkillLeft()
    {
        // Refuses while moving, while dead, or while already in this skill's nameState, so a tap
        // during the skill does nothing.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Move") || Health.Instance.isDie ||
            animator.GetCurrentAnimatorStateInfo(0).IsName(nameState)) return false;
        if (ControllerUseSkill.Instance.IsUsingOneSkill())
            return false;
        // để 2 cái này để vô hiệu hóa cooldown năng lực khi không return idle
        ButtonSkill1Left.Instance.SetCooldownAcive(false);
        ButtonSkill1Right.Instance.SetCooldownAcive(false);
        // Fire resets the right button's coolTime, but both buttons are paused with a full overlay
        // until ActiveSkillButton1 runs.
        ButtonSkill1Right.Instance.Fire();

        AttackScript.Instance.directionControl.changeDirection("left");
        ControllerUseSkill.Instance.SetUsingOneSkill();
        AttackScript.Instance.canAttack = false;
        AttackScript.Instance.CancelAutoReturn();
        ThrowScript.Instance.canThrow = false;
        ChangeToAction();
        
        return true;
    }
    public virtual void UseSkillWhenMeetBoss()
    {
        ControllerUseSkill.Instance.SetUsingOneSkill();
        AttackScript.Instance.canAttack = false;
        AttackScript.Instance.CancelAutoReturn();
        ThrowScript.Instance.canThrow = false;
        ChangeToAction();
    }

    public virtual bool UseSkillRight()
    {
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Move") || Health.Instance.isDie ||
            animator.GetCurrentAnimatorStateInfo(0).IsName(nameState)) return false;
        if (ControllerUseSkill.Instance.IsUsingOneSkill())
            return false;
        ButtonSkill1Right.Instance.SetCooldownAcive(false);
        ButtonSkill1Left.Instance.SetCooldownAcive(false);
        ButtonSkill1Left.Instance.Fire();
        AttackScript.Instance.directionControl.changeDirection("right");
        ControllerUseSkill.Instance.SetUsingOneSkill();
        AttackScript.Instance.canAttack = false;
        AttackScript.Instance.CancelAutoReturn();
        ThrowScript.Instance.canThrow = false;
        ChangeToAction();
        return true;
    }

    public virtual void FinishSkillAttack1()
    {
        AttackScript.Instance.canAttack = true;
        ThrowScript.Instance.canThrow = true;
        AttackScript.Instance.AutoReturn(delayToReturnIdle);
        GetComponent<Health>().isDie = false;
        ActiveSkillButton1();
    }
    public void MakeHandSealSound()
    {
        SoundManager.Instance.MakeMissSound();
    }

    public void ActiveSkillButton1()
    {
        // SetCooldownAcive(true) resets coolTime to coolTimeMax and resumes counting. With
        // coolTimeMax 2, the overlay falls from full to empty over two seconds, and CanUseSkill
        // turns true once coolTime reaches 0.
        ButtonSkill1Left.Instance.SetCooldownAcive(true);
        ButtonSkill1Right.Instance.SetCooldownAcive(true);
    }

    public virtual void FinishSkillAttackWhenMissBoss1()
    {
    }
}
