/*
 * Melee attack for an enemy. AttackEffect casts the detector ray and kills the first living Player
 * in it, as long as this enemy is alive. On a miss, a coroutine re-enables EnemyMove after
 * miss_delayTime. CancelAutoReturn stops the pending return coroutines by name.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttack : AbstractAction {
    public float miss_delayTime;
    public float hit_delayTime;
    public float attackLength;

    private RaycastHit2D[] hits;
    private bool isHit;

    private EnemyMove enemyMoveControl;
    private DirectionControl directionControl;
    private EnemyDetectorCollision detectorCollision;
    private EnemyHealth healthScript;

    public void Start() {
        base.Start();
        enemyMoveControl = gameObject.GetComponent<EnemyMove>();
        directionControl = gameObject.GetComponent<DirectionControl>();
        detectorCollision = GetComponent<EnemyDetectorCollision>();
        healthScript = GetComponent<EnemyHealth>();
    }

    public void AttackEffect()
    {

		isHit = false;
		hits = detectorCollision.DetectedCollision ();

		foreach (RaycastHit2D hit in hits) {
			// Both the player's isDie and this enemy's own state are checked, so a dead attacker
			// strikes no one and a player who is already dead is not hit again.
			if (hit.collider.tag == "Player" && !hit.collider.gameObject.GetComponent<Health> ().isDie && !IsDie()) {

				SoundManager.Instance.MakeRandomHitSound ();
				hit.collider.gameObject.GetComponent<Health> ().Dying (directionControl.currentDirection);
				isHit = true;

				break;
			}
		}

		if(!isHit) {

			AutoReturnMove (miss_delayTime);
		}
			
    }

	public void CancelAutoReturn() {
		// Stopping by name works because AutoReturn and AutoReturnMove started these coroutines
		// with the method name string.
		StopCoroutine ("BackToIdle");
		StopCoroutine ("BackToMove");
	}

	public IEnumerator BackToIdle(float time) {
        yield return new WaitForSeconds(time);
        if (!healthScript.isDie)
        {
            animator.Play("Running");
        }
    }

	public IEnumerator BackToMove(float time) {
		yield return new WaitForSeconds(time);
		if (!healthScript.isDie) {
			enemyMoveControl.enabled = true;
		}
	}

    public void AutoReturn(float time)
    {
        StartCoroutine("BackToIdle", time);
    }

	public void AutoReturnMove(float time)
	{
		StartCoroutine("BackToMove", time);
	}

    public void Stun()
    {
        animator.Play("Stun");
    }
}
