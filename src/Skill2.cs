/*
 * Starts and ends the player's second skill, mirroring Skill1 but driving the ButtonSkill2Left and
 * ButtonSkill2Right pair. The use methods refuse while moving, while dead, while already in
 * nameState, or while any skill holds the ControllerUseSkill lock. Otherwise they pause both
 * buttons, face the player, block attack and throw, and switch the animation. FinishSkillAttack2
 * reverses this and restarts both cooldowns, and ShadowKunai.Hide restarts them the same way.
 */
using UnityEngine;

public class Skill2 : AbstractAction {

    public float delayToReturnIdle;
    public static Skill2 Instance;
    private void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
        base.Start();
    }

    public virtual bool UseSkillLeft()
    {
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Move") || Health.Instance.isDie || animator.GetCurrentAnimatorStateInfo(0).IsName(nameState)) return false;
        if (ControllerUseSkill.Instance.IsUsingOneSkill())
            return false;
        
        ButtonSkill2Left.Instance.SetCooldownAcive(false);
        ButtonSkill2Right.Instance.SetCooldownAcive(false);
        // Pressing left fires the right button and pressing right fires the left one; both are
        // paused just above, so neither counts down until ActiveSkillButton2.
        ButtonSkill2Right.Instance.Fire();
        AttackScript.Instance.directionControl.changeDirection("left");
        ControllerUseSkill.Instance.SetUsingOneSkill();
        AttackScript.Instance.canAttack = false;
        AttackScript.Instance.CancelAutoReturn();
        ThrowScript.Instance.canThrow = false;
         ChangeToAction();
        return true;
    }
  
    public virtual bool UseSkillRight()
    {
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Move")|| Health.Instance.isDie || animator.GetCurrentAnimatorStateInfo(0).IsName(nameState)) return false;
        if (ControllerUseSkill.Instance.IsUsingOneSkill())
            return false;
        ButtonSkill2Right.Instance.SetCooldownAcive(false);
        ButtonSkill2Left.Instance.SetCooldownAcive(false);

        ButtonSkill2Left.Instance.Fire();
        AttackScript.Instance.directionControl.changeDirection("right");
        ControllerUseSkill.Instance.SetUsingOneSkill();
        AttackScript.Instance.canAttack = false;
        AttackScript.Instance.CancelAutoReturn();
        ThrowScript.Instance.canThrow = false;
        ChangeToAction();
        return true;
    }

    public  void FinishSkillAttack2()
    {
        AttackScript.Instance.canAttack = true;
        ThrowScript.Instance.canThrow = true;
        // The delay comes from delayToReturnIdle, which subclasses such as ShikamaruSkill2 also
        // use.
        AttackScript.Instance.AutoReturn(delayToReturnIdle);
        GetComponent<Health>().isDie = false;
        
        ActiveSkillButton2();
    }
    public void MakeHandSealSound()
    {
       SoundManager.Instance.MakeMissSound();
    }
    public void ActiveSkillButton2()
    {
        ButtonSkill2Left.Instance.SetCooldownAcive(true);
        ButtonSkill2Right.Instance.SetCooldownAcive(true);
    }

    /// <summary>
    /// Empty by default; subclasses override it.
    /// </summary>
    public virtual void FinishSkillAttackWhenMissBoss()
    {
    }
}
