/*
 * Health variant whose Dying first lets the auto-defence object block a hit: when canDef is set,
 * the object moves to defPoint and plays its defence, and no health is lost. Otherwise one point
 * is taken. A survivor gets invisibility time and a flicker, and at zero health the character is
 * knocked back, marked dead and the game-over coroutine starts. FinishDefend restores attacking,
 * throwing, the idle animation and the skill state, and clears isDie.
 */
using UnityEngine;

public class MadaraHealth : Health 
{
    public MadaraAutoDefObject autoDefObject;
    public Transform defPoint;
	public override void Dying(string direction)
	{
        if(isDie)
        {
            return;
        }

        if(!canGetHit)
        {
            return;
        }
        if(autoDefObject.canDef)
        {
            autoDefObject.transform.position = defPoint.position;
            autoDefObject.transform.rotation = defPoint.rotation;
            autoDefObject.Def();
            return;
        }
        healthbar.DecreaseHealth(1);

        if(healthbar.current_Health > 0)
        {	
        	canGetHit = false;
        	invisibleTime = INVISiBLE_COOLDOWN;
        	flickerEffect.StartEffect();
        }
        else // Die!!!
        {
        	attackController.CancelAutoReturn();
            directionControl.changeDirection(direction);
            
            if(direction == "right")
            {
                // Example: direction "right" pushes with (-200, 100), up and to the left; any
                // other value pushes up and to the right.
                rig2D.AddForce(new Vector2(-200, 100));
            }
            else
            {
                rig2D.AddForce(new Vector2(200, 100));   
            }
            ChangeToAction();

            isDie = true;
            
             AttackScript.Instance.DisableAttackWhenDie();

            StartCoroutine(GameOver());
        }
        SpecialEffectsHelper.Instance.HitEffect2(transform.position, transform.rotation);
        SoundManager.Instance.MakeRandomHitSound();
    }

    public void FinishDefend()
    {
        ThrowScript.Instance.canThrow = true;
        AttackScript.Instance.canAttack = true;

        animator.Play("Idle");

        ControllerUseSkill.Instance.SetNotUsingOneSKill();

        isDie = false;
    }
}
