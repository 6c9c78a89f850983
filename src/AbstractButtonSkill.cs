using UnityEngine;

/// <summary>
/// Base of the HUD's skill buttons: the cooldown of SkillButton, and Click for the button, which
/// starts the skill when the cooldown allows, restarting its own cooldown when the skill starts,
/// and otherwise plays the kunai-drop sound.
/// </summary>
public abstract class AbstractButtonSkill : SkillButton
{
    public void Click()
    {
        if (CanUseSkill())
        {
            if (UseSkill())
            {
                Fire();
            }
        }
        else
        {
            SoundManager.Instance.MakeKunaiDropSound();
        }
    }

    protected abstract bool UseSkill();
}
