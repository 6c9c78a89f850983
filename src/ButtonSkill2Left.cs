/*
 * Registers the most recently awoken button as Instance and answers the base class's UseSkill with
 * the result of Skill2.Instance.UseSkillLeft.
 */
using UnityEngine;

/// <summary>
/// HUD button for Skill2.UseSkillLeft.
/// </summary>
public class ButtonSkill2Left : AbstractButtonSkill
{
    public static ButtonSkill2Left Instance;

    void Awake()
    {
        Instance = this;
    }

    protected override bool UseSkill()
    {
        return Skill2.Instance.UseSkillLeft();
    }
}
