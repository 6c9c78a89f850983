/*
 * Kunai button variant: after the same cooldown check, throws call AttackScript fast attacks and
 * reset coolTime only when the attack starts.
 */
using UnityEngine;

public class MinatoKunaiButton : KunaiButton {

	public void ThrowLeft()
	{
		if(CanUseKunai())
		{	
			if(AttackScript.Instance.FastAttackLeft())
			{
				coolTime = coolTimeMax;
			}
		}
		else
		{
			SoundManager.Instance.MakeKunaiDropSound();
		}			
	}

    	public void ThrowRight()
	{
		if(CanUseKunai())
		{	
			if(AttackScript.Instance.FastAttackRight())
			{
				coolTime = coolTimeMax;
			}
		}
		else
		{
			SoundManager.Instance.MakeKunaiDropSound();
		}			
	}
}
