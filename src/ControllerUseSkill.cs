/*
 * Holds the isUsingOneSkill flag that the attack and skill scripts consult; CancelSkill clears it
 * and tells the Skill1, Skill2 and SkillTwoSide singletons to finish, and two helpers set the
 * global time scale.
 */
using UnityEngine;

public class ControllerUseSkill : MonoBehaviour {

    public bool isUsingOneSkill;
    public static ControllerUseSkill Instance;
    Animator animator;
    void Awake()
    {
        Instance = this;

        animator = GetComponent<Animator>();
    }
    public void CancelSkill()
    {
        // Only acts while a skill is flagged, so a second call does nothing.
        if (isUsingOneSkill)
        {
            isUsingOneSkill = false;
            Skill1.Instance.FinishSkillAttackWhenMissBoss1();
            Skill2.Instance.FinishSkillAttackWhenMissBoss();
            SkillTwoSide.Instance.StopAllCoroutines();
            SkillTwoSide.Instance.FinishSkillAttack2SideWhenMissBoss();
        }
        
    }

    public bool IsUsingOneSkill()
    {
        return isUsingOneSkill;
    }

    public void SetUsingOneSkill()
    {
        isUsingOneSkill = true;
    }

    public void SetNotUsingOneSKill()
    {
        isUsingOneSkill = false;
    }

    public void Slowmotion()
    {
        // At 0.3 game time runs at 30 percent speed until NormalTimeScale restores 1.
        Time.timeScale = 0.3f;
    }

    public void NormalTimeScale()
    {
        Time.timeScale = 1f;
    }
}
