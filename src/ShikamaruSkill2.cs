/*
 * A Skill2 variant that launches the player with a force, holds them in mid-air by making the body
 * kinematic, then lets them drop. The player can't be hit from Jump until FallDown.
 */
using UnityEngine;

public class ShikamaruSkill2 : Skill2
{
    public float xForce;
    public float yForce;

    public void Jump()
    {
        rig2D.AddForce(new Vector2(xForce, yForce));
        Health.Instance.canGetHit = false;
    }

    public void StandInAir()
    {
        
        rig2D.isKinematic = true;
    }

    public void FallDown()
    {
        
        rig2D.isKinematic = false;
        Health.Instance.canGetHit = true;
    }

    public  void FinishFlySkill()
    {
        AttackScript.Instance.canAttack = true;
        ThrowScript.Instance.canThrow = true;
        AttackScript.Instance.AutoReturn(delayToReturnIdle);
        GetComponent<Health>().isDie = false;

    }
}
