/*
 * In fast state, an attack becomes a dash: it plays the teleport sound, locks further attacks,
 * cancels auto-return, faces the side and plays FastMove while MoveScript performs the move.
 * Otherwise the base attack runs.
 */
using UnityEngine;

public class RockLeeAttackControl : AttackScript {

	public bool isOnFastState = false;
	// Use this for initialization
	void Start () 
	{
		base.Start();
	}


	public override void AttackRight()
	{
		if(isOnFastState) {
			if(canAttack == true && IsDie() == false)
			{
				SoundManager.Instance.MakeTeleportSound();
				canAttack = false;
				CancelAutoReturn();
				directionControl.changeDirection("right");
				animator.Play("FastMove");
				moveScript.StartMoveRight();
			}
		}
		else {
			base.AttackRight();
		}
		
	}

	public override void AttackLeft()
	{
		if(isOnFastState) {
			if(canAttack == true && IsDie() == false)
			{
				SoundManager.Instance.MakeTeleportSound();
				canAttack = false;
				CancelAutoReturn();
				directionControl.changeDirection("left");
				animator.Play("FastMove");
				moveScript.StartMoveLeft();
			}
		}
		else {
			base.AttackLeft();
		}
		
	}

}
