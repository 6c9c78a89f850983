/*
 * Registers the most recently awoken button as Instance and answers the base class's UseSkill with
 * the result of Skill1.Instance.UseSkillRight.
 */
using UnityEngine;

/// <summary>
/// HUD button for Skill1.UseSkillRight.
/// </summary>
public class ButtonSkill1Right : AbstractButtonSkill
{
    public static ButtonSkill1Right Instance;

    void Awake()
    {
        Instance = this;
    }

    protected override bool UseSkill()
    {
        return Skill1.Instance.UseSkillRight();
    }
}
