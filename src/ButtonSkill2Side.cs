/*
 * Registers the most recently awoken button as Instance and answers the base class's UseSkill with
 * the result of SkillTwoSide.Instance.UseSkill.
 */
using UnityEngine;

/// <summary>
/// HUD button for SkillTwoSide.UseSkill.
/// </summary>
public class ButtonSkill2Side : AbstractButtonSkill
{
    public static ButtonSkill2Side Instance;

    void Awake()
    {
        Instance = this;
    }

    protected override bool UseSkill()
    {
        return SkillTwoSide.Instance.UseSkill();
    }
}
