/*
 * Skill hooks that halve game speed with PauseTime, restore normal speed with ResumeTime and play
 * the chidori sound.
 */
using UnityEngine;

public class RaseganDef : SkillTwoSide
{
	public void PauseTime()
	{
		Time.timeScale = 0.5f;
	}

	public void ResumeTime()
	{
		Time.timeScale = 1f;
	}

	public void MakeLightingSound()
	{
		SoundManager.Instance.MakeChidoriSound();
	}
}
