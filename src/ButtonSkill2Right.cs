/*
 * Registers the most recently awoken button as Instance and answers the base class's UseSkill with
 * the result of Skill2.Instance.UseSkillRight.
 */
using UnityEngine;

/// <summary>
/// HUD button for Skill2.UseSkillRight.
/// </summary>
public class ButtonSkill2Right : AbstractButtonSkill
{
    public static ButtonSkill2Right Instance;

    void Awake()
    {
        Instance = this;
    }

    protected override bool UseSkill()
    {
        return Skill2.Instance.UseSkillRight();
    }
}
