/*
 * A single-button skill with no left or right facing. It checks the same animator, death and
 * ControllerUseSkill conditions as Skill1 and Skill2, pauses ButtonSkill2Side, blocks attack and
 * throw, and switches the animation. FinishSkillAttack2Side restores attack and throw, schedules
 * the idle return and restarts the button's cooldown.
 */
using UnityEngine;

public class SkillTwoSide : AbstractAction
{
    public float delayToReturnIdle;
    public static SkillTwoSide Instance;
    public bool isActive;
    
    

    private void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
        base.Start();
    }

   
    public virtual  bool UseSkill()
    {
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Move") || Health.Instance.isDie ||
            animator.GetCurrentAnimatorStateInfo(0).IsName(nameState)) return false;
        if (ControllerUseSkill.Instance.IsUsingOneSkill())
            return false;
        
        // Unlike the two-sided skills, it fires no button, so the cooldown simply restarts from
        // coolTimeMax when FinishSkillAttack2Side re-enables it.
        ButtonSkill2Side.Instance.SetCooldownAcive(false);
        
        ControllerUseSkill.Instance.SetUsingOneSkill();
        AttackScript.Instance.CancelAutoReturn();
        AttackScript.Instance.canAttack = false;
        ThrowScript.Instance.canThrow = false;
     ChangeToAction();
        return true;
    }

    public void MakeHandSealSound()
    {
        SoundManager.Instance.MakeMissSound();
    }
    public virtual void FinishSkillAttack2Side()
    {
        AttackScript.Instance.canAttack = true;
        ThrowScript.Instance.canThrow = true;
        AttackScript.Instance.AutoReturn(delayToReturnIdle);
        ButtonSkill2Side.Instance.SetCooldownAcive(true);
        // Clears a skill's own untouchable isDie; a death during the skill (no health left) stands.
        if (GetComponent<Health>().healthbar.current_Health > 0)
            GetComponent<Health>().isDie = false;
    }

    /// <summary>
    /// Empty hook for subclasses.
    /// </summary>
    public virtual void FinishSkillAttack2SideWhenMissBoss()
    {
    }

   
}
