/*
 * Dash skill that rushes the character sideways until it reaches a point or meets an enemy, then
 * plays the raseganStateName animation state. UseSkillRight and UseSkillLeft run the base check,
 * aim distanceFastMove units to that side, start the FastMove coroutine by name and record the
 * side. Each frame, FastMove steps toward the target at fastMoveSpeed and casts through
 * DetectorCollision with the ray lengthened by fastMoveAttackLength; an enemy in the ray ends the
 * dash early. The other methods place the wood object and play sounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FastRasegan : Skill1 
{
    public GameObject woodJustsu;
    public Transform pointLeft;
    public Transform pointRight;
    private string side;
    private bool isFastMove;
    private Vector3 target;
    
    private bool stopMove;

    protected RaycastHit2D[] hits;
    
    private bool hasAttacked;
    public float fastMoveSpeed;
    public float fastMoveAttackLength;
    public float distanceFastMove;
    public string raseganStateName;
    

    public IEnumerator FastMove(Vector3 target)
    {
        stopMove = false;
        hasAttacked = false;
        // The loop ends when the character reaches the target exactly, which MoveTowards does
        // without overshooting, when an enemy sets stopMove, or when IsDie reports death.
        while(Vector3.Distance(this.gameObject.transform.position , target ) > 0 && !stopMove)
        {
            if(IsDie())
            {
                break;
            }
            transform.position = Vector3.MoveTowards(transform.position, target, fastMoveSpeed * Time.deltaTime);
            
            //Do attack when detected emeny
            DetectorCollision.rayOrigion = transform.position;
            
            // Example: with widthBound 0.5 and fastMoveAttackLength 1, the ray reaches 1.5 units,
            // so an enemy is caught a little ahead of the body.
            DetectorCollision.rayLength = DetectorCollision.widthBound + fastMoveAttackLength;
            hits = DetectorCollision.DetectedCollision();

            // Hits are scanned only when there are at least two, and the scan stops at the first
            // collider tagged Enemy.
            if (hits.Length > 1)
            {
                foreach (RaycastHit2D hit in hits)
                {
                    if (hit.collider.tag == "Enemy")
                    {
                        if(!IsDie())
                        {
                            animator.Play(raseganStateName);
                            hasAttacked = true;
                            stopMove = true;
                        }
                        // This leaves the foreach even when the character is dead; the IsDie check
                        // at the top of the next loop pass then ends the dash.
                        break;
                    }
                }
            }
            yield return null;
        }

        // Reaching the target without a hit still plays the rasegan state, so the animation runs
        // unless the character has died.
        if(!hasAttacked && !IsDie())
        {
            animator.Play(raseganStateName);
        }
        
    }

    public override bool UseSkillRight()
    {
        if(base.UseSkillRight())
        {
            Vector3 target = new Vector3(this.transform.position.x + distanceFastMove , this.transform.position.y, this.transform.position.z);
            // Starting the coroutine by string lets StopCoroutine("FastMove") stop it.
            StartCoroutine("FastMove", target);
            side = "right";
           return true;
        }
        return false;
    }

    public override bool UseSkillLeft()
    {
        if(base.UseSkillLeft())
        {
            Vector3 target = new Vector3(this.transform.position.x - distanceFastMove , this.transform.position.y, this.transform.position.z);
            StartCoroutine("FastMove", target);

            ControllerUseSkill.Instance.SetUsingOneSkill();
            side = "left";

            return true;
        }
        return false;
    }

    public void EnableFastMove()
    {
        if(side == "right")
        {
            // Example: facing right at x = 2, the target becomes x = 5.
            target = new Vector3(this.transform.position.x + 3, this.transform.position.y, this.transform.position.z);
        }
        else
        {
            target = new Vector3(this.transform.position.x - 3, this.transform.position.y, this.transform.position.z);
        }
        isFastMove = true;
    }

    public void InitWood()
    {
        woodJustsu.transform.position = pointRight.position;
        woodJustsu.transform.rotation = pointRight.rotation;
        woodJustsu.SetActive(true);
    }

    public void MakeSkill1Sound()
    {
    }

    public void MakeRockleeSound()
    {
        SoundManager.Instance.MakeRockleeSkillSound();
    }

    public void MakeSealSound()
    {
        SoundManager.Instance.MakeSealSound();
    }

    public void MakeTeleportSound()
    {
        SoundManager.Instance.MakeTeleportSound();
    }
}
