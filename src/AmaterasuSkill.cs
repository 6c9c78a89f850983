/*
 * Skill1 subclass that records the side the skill was used on and places the fire object at the
 * right-hand point before enabling it.
 */
using UnityEngine;

public class AmaterasuSkill : Skill1
{
    public GameObject amaterasuFire;
    public Transform amaterasuPointLeft, amaterasuPointRight;
    protected string side;
    public void InitAmaterasu()
    {
        SoundManager.Instance.MakeFireSound();
        amaterasuFire.transform.position = amaterasuPointRight.position;
        amaterasuFire.transform.rotation = amaterasuPointRight.rotation;
        amaterasuFire.SetActive(true);
    }
    public override bool UseSkillRight()
    {
        // side changes only when the base check accepts the use, so a refused use keeps the
        // previous value.
        if (base.UseSkillRight())
        {
            side = "right";
            return true;
        }
        return false;
    }
    public override bool UseSkillLeft()
    {
        if (base.UseSkillLeft())
        {
            side = "left";
            return true;
        }
        return false;
    }
    /// <summary>
    /// Does not call the base version. It restores attack and throw itself, schedules the return to
    /// idle after delayToReturnIdle, and clears Health.isDie.
    /// </summary>
    public override void FinishSkillAttack1()
    {
        AttackScript.Instance.canAttack = true;
        ThrowScript.Instance.canThrow = true;
        AttackScript.Instance.AutoReturn(delayToReturnIdle);
        GetComponent<Health>().isDie = false;
    }
    public void StarAmaterasuSkill()
    {
        SoundManager.Instance.MakeRockleeSkillSound();
    }
}
