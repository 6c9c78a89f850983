/*
 * Skill2 counterpart of the wood skill. It places woodJustsu at pointRight and activates it,
 * records the side only when the base Skill2 accepts a use, and forwards sound hooks to the base
 * hand-seal sound and SoundManager.
 */
using UnityEngine;

public class SumonWoodSkill2 : Skill2
{
    public GameObject woodJustsu;
    public Transform pointRight;


    private string side;
    public void InitWoodTwo()
    {
        woodJustsu.transform.position = pointRight.position;
        woodJustsu.transform.rotation = pointRight.rotation;
        woodJustsu.SetActive(true);
    }
    public override bool UseSkillRight()
    {
        // A refused use returns false and leaves side as it was.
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
    public void MakeHandSealSound2()
    {
        MakeHandSealSound();
    }
    public void MakeRockleeSound()
    {
        SoundManager.Instance.MakeRockleeSkillSound();
    }
    public void MakeSealSound2()
    {
        SoundManager.Instance.MakeRockleeSkillSound();
    }
}
