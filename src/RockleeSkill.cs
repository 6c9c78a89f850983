/*
 * Speed buff skill: BuffSpeed sets move distance 5, speed 20 and attack reach 0.4, switches
 * RockLeeAttackControl to dash attacks and shows the counter. SetNormalSpeed restores the fixed
 * values 1.2, 5 and 0.2, re-enables the skill button and hides the counter.
 */
using UnityEngine;

public class RockleeSkill : SkillTwoSide {

	public GameObject counter;
	public AttackScript attackControl;
	public ThrowScript throwScript;
	public ControllerUseSkill controllerUseSkill;
    // Use this for initialization
    void Start()
    {
        // The RockLeeAttackControl is stored as its AttackScript base, so the fast-state flag is
        // set through GetComponent instead.
        attackControl = GetComponent<RockLeeAttackControl>();		
		throwScript = ThrowScript.Instance;
		controllerUseSkill = ControllerUseSkill.Instance;
		animator = GetComponent<Animator>();
    }

	public void BuffSpeed() 
	{
		SoundManager.Instance.MakeRockleeSkillSound(); //Tao sound
		attackControl.moveScript.distanceMove = 5f; //set the distance len 
		attackControl.moveScript.moveSpeed = 20f; //set speed
		attackControl.attackLength = 0.4f;
		GetComponent<RockLeeAttackControl>().isOnFastState = true;
		counter.SetActive(true);
	}

	public void SetNormalSpeed()
	{
        attackControl.moveScript.distanceMove = 1.2f;
        attackControl.moveScript.moveSpeed = 5f;
		attackControl.attackLength = 0.2f;
        GetComponent<RockLeeAttackControl>().isOnFastState = false;
		ButtonSkill2Side.Instance.SetCooldownAcive(true);
		counter.SetActive(false);		
    }



	public void FinishOpenGate()
	{
		AttackScript.Instance.canAttack = true;
		ThrowScript.Instance.canThrow = true;
		AttackScript.Instance.AutoReturn(delayToReturnIdle);
		GetComponent<Health>().isDie = false;
	}
}
