using UnityEngine;

/// <summary>
/// Disables the wood object whenever the two-sided attack finishes.
/// </summary>
public class HokageDeftSkill : SkillTwoSide {
    public GameObject woodJustsu;
    public void Sumon()
    {
        woodJustsu.SetActive(true);
    }
    public void MakeWindSound()
    {
        SoundManager.Instance.MakeTeleportSound();
    }
    public override void FinishSkillAttack2Side()
    {
        // Base cleanup runs first, then the wood object is hidden.
        base.FinishSkillAttack2Side();
        woodJustsu.SetActive(false);
    }
}
