/*
 * Moves the character distanceMove left or right in a coroutine, stepping at moveSpeed per frame
 * and casting a ray from the attack box center each frame. When an Enemy is in reach, it switches
 * to the attack action and stops. If the move ends without a hit, the attack action is still
 * triggered at the destination, unless the character has died.
 */
using System.Collections;
using UnityEngine;

public class MoveScript : AbstractAction
{
    public AttackScript attackControl;
    public float moveSpeed;
    public float distanceMove;
    protected RaycastHit2D[] hits;
    protected bool hasAttacked = false;
    protected bool stopMove = false;
    void Start()
    {
        base.Start();
        attackControl = GetComponent<AttackScript>();
        // Overrides any Inspector value, so moveSpeed always starts at 8 units per second.
        moveSpeed = 8f;
    }

    public void StartMoveLeft()
    {
        Vector3 targetMove = new Vector3(transform.position.x - distanceMove, transform.position.y, transform.position.z);
        StartCoroutine("Move", targetMove);
    }

    public void StartMoveRight()
    {
        Vector3 targetMove = new Vector3(transform.position.x + distanceMove, transform.position.y, transform.position.z);
        StartCoroutine("Move", targetMove);
    }

    public virtual void StartFastMoveLeft()
    {

    }

    public virtual void StartFastMoveRight()
    {

    }

    public IEnumerator Move(Vector3 target)
    {
        stopMove = false;
        hasAttacked = false;

        // The loop ends on reaching the target, when a hit sets stopMove, or on death.
        while (Vector3.Distance(gameObject.transform.position, target) > 0f && !stopMove)
        {
            if (IsDie()) {
                break;
            }
            transform.position = Vector3.MoveTowards(transform.position, target, moveSpeed * Time.deltaTime);

            // Collision check
            DetectorCollision.rayOrigion = (Vector2)attackControl.box2D.bounds.center; //set ray at this position
            DetectorCollision.rayLength = DetectorCollision.widthBound + attackControl.attackLength; //ray length
            hits = DetectorCollision.DetectedCollision();
            if (hits.Length > 1)
            {
                foreach (RaycastHit2D hit in hits)
                {
                    if (hit.collider.tag == "Enemy")
                    {
                        if(IsDie() == false) {
                            attackControl.ChangeToAction();
                            hasAttacked = true;
                            stopMove = true;
                        }   
                        // Only the first Enemy in the hit list is handled each frame; the break
                        // also runs when the character is dead.
                        break;
                    }
                }
            }

            yield return null;
        }
        if (hasAttacked == false && IsDie() == false)
        {
            attackControl.ChangeToAction();
        }

    }
}
