/*
 * Starts the skill button in cooldown, with a full timer and an empty overlay fill.
 */
using UnityEngine;

public class SkillButton2 : SkillButton {

	// Use this for initialization
	void Start () 
	{
		coolTime = coolTimeMax;
        foreGround.fillAmount = 0;
    }
}
