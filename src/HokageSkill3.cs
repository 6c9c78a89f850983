/*
 * Summon skill. UseSumonSkill refuses while layer 0 of the animator is in Move or Die or another
 * skill is running. Otherwise it plays a sound, marks one skill in use and turns off the button's
 * cooldown. Sumon places and activates the fires, and the start and finish hooks forward to
 * SkillScript.
 */
using UnityEngine;

public class HokageSkill3 : SkillScript
{
    public GameObject[] fires;
    public Transform[] firesPoint;
    private int numFire = 4;

    private string side;
    public SkillButton skillButton;
    public void Sumon()
    {
        // numFire is fixed at 4, so fires and firesPoint need at least four matching entries.
        for (int i = 0; i < numFire; i++)
        {
            fires[i].transform.position = firesPoint[i].position;
            fires[i].SetActive(true);
        }
    }
    public void UseSumonSkill()
    {
        // States are matched by name, so renaming Move or Die in the animator changes this check.
        if (this.animator.GetCurrentAnimatorStateInfo(0).IsName("Move") ||
            this.animator.GetCurrentAnimatorStateInfo(0).IsName("Die"))
        {
            return;
        }
        if (controllerUseSkill.IsUsingOneSkill())
        {
            return;
        }
        bool canUseSkillAttack2Side = true;
        if (!canUseSkillAttack2Side)
        {
            SoundManager.Instance.MakeKunaiDropSound();
            return;
        }else
        {
            SoundManager.Instance.MakeRockleeSkillSound();
            GetComponent<ControllerUseSkill>().SetUsingOneSkill();
            skillButton.SetCooldownAcive(false);
        }
    }

    public void StartSumonSkill()
    {
        StartUseSkill();
    }
    public void FinishSumonSkill()
    {
        FinishSkillAttack();
    }
    public void ActiveSumonSkillButton()
    {
        skillButton.SetCooldownAcive(true);
    }
}
