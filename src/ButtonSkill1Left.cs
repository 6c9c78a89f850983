/*
 * Registers the most recently awoken button as Instance and answers the base class's UseSkill with
 * the result of Skill1.Instance.UseSkillLeft.
 */
using UnityEngine;

/// <summary>
/// HUD button for Skill1.UseSkillLeft.
/// </summary>
public class ButtonSkill1Left : AbstractButtonSkill
{
    public static ButtonSkill1Left Instance;

    void Awake()
    {
        Instance = this;
    }

    protected override bool UseSkill()
    {
        return Skill1.Instance.UseSkillLeft();
    }
}
