/*
 * Kunai throw controller registered as a static Instance. ThrowLeft and ThrowRight refuse when
 * throwing is disabled, the player is dead, already moving or throwing, out of kunai, or another
 * skill is in use. Otherwise they claim the single-skill slot, block melee, face the side and
 * start the throw action. ThrowItem, called from the throw animation, spawns the kunai and
 * releases the slot and the attack lock.
 */
using UnityEngine;

public class ThrowScript : AbstractAction {

	public GameObject item;
	DirectionControl directionControl;
	public Transform throwPoint;
	public bool canThrow = true;
	public float timeToReturnAfterThrow = 0.25f;
	public bool isUseSkill = false;
	public static ThrowScript Instance;
	
	// Use this for initialization
	void Awake() 
	{
		Instance = this;
	}

	void Start () 
	{
		 base.Start();
		directionControl = gameObject.GetComponent<DirectionControl>();
	}

	public bool ThrowLeft()
	{
		if(canThrow == false) {
			return false;
		}
		// Checks the base animator layer, so a throw is rejected until Move, Throw or FastMove has
		// finished.
		if(animator.GetCurrentAnimatorStateInfo(0).IsName("Move") || Health.Instance.isDie || animator.GetCurrentAnimatorStateInfo(0).IsName("Throw") || animator.GetCurrentAnimatorStateInfo(0).IsName("FastMove")) // cann't use throw when move, die
		{
			return false;
		}
					
		// Only an empty kunai stock plays the drop sound; the other refusals are silent.
		if(DataScript.Instance.GetKunai() <= 0)
		{
			SoundManager.Instance.MakeKunaiDropSound();
			return false;
		}
		if(ControllerUseSkill.Instance.isUsingOneSkill)
		{
			return false;
		}	
		//set using skill
		
		AttackScript.Instance.CancelAutoReturn(); // neu dang o trang thai attack se huy auto attack
		// The slot stays claimed until ThrowItem clears isUsingOneSkill.
		ControllerUseSkill.Instance.SetUsingOneSkill();
		GetComponent<AttackScript>().canAttack = false;		
		directionControl.changeDirection("left");							
		ChangeToAction();
		return true;
	}

	public bool ThrowRight()
	{
		if(canThrow == false) {
			return false;
		}
		if(animator.GetCurrentAnimatorStateInfo(0).IsName("Move") || Health.Instance.isDie || animator.GetCurrentAnimatorStateInfo(0).IsName("FastMove") || animator.GetCurrentAnimatorStateInfo(0).IsName("Throw")) // cann't use throw when move, die
		{
			return false;
		}
		
		if(DataScript.Instance.GetKunai() <= 0)
		{
			SoundManager.Instance.MakeKunaiDropSound();
			return false;
		}
		if(ControllerUseSkill.Instance.isUsingOneSkill)
		{
			return false;
		}
		//set using skill
		AttackScript.Instance.CancelAutoReturn(); // neu dang o trang thai attack se huy auto attack
		ControllerUseSkill.Instance.SetUsingOneSkill();	
		GetComponent<AttackScript>().canAttack = false;		
		directionControl.changeDirection("right");							
		ChangeToAction();
		return true;
	}

	//call in animation throw.anim
	public void ThrowItem()
	{
		SoundManager.Instance.MakeMissSound();
		GameManagerTest.instance.ThrowKunai();
		// The spawned kunai takes throwPoint's rotation rather than the character's.
		Instantiate(item, throwPoint.position, throwPoint.transform.rotation);
		ControllerUseSkill.Instance.isUsingOneSkill = false;
		AttackScript.Instance.AutoReturn(timeToReturnAfterThrow);
		AttackScript.Instance.SetCanAttack();
	}		

	public void SetIsUseSkill()
	{
		isUseSkill = true;
	}

	public void FinishUseSkill()
	{
		isUseSkill = false;
	}
}
