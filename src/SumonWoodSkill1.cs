/*
 * Skill1 subclass that places woodJustsu at pointRight with its rotation and activates it, and
 * records the side when the base accepts a use. It also offers sound hooks, and MakeSkill1Sound
 * additionally heals 2 through Health.Instance.
 */
using UnityEngine;

public class SumonWoodSkill1 : Skill1
{
    public GameObject woodJustsu;
    public Transform pointRight;

    private string side;
    public void InitWood()
    {
        woodJustsu.transform.position = pointRight.position;
        woodJustsu.transform.rotation = pointRight.rotation;
        woodJustsu.SetActive(true);
    }
    public override bool UseSkillRight()
    {
        // Returns the base result unchanged, and side is written only when the use is accepted.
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
    public void MakeSkill1Sound()
    {
        MakeHandSealSound();
        // Healing rides on this sound hook, so every call also adds 2 health.
        Health.Instance.IncreaseHealth(2);
    }
    public void MakeRockleeSound()
    {
        SoundManager.Instance.MakeRockleeSkillSound();
    }
    public void MakeSealSound()
    {
        SoundManager.Instance.MakeSealSound();
    }
}
