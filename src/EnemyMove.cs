/*
 * Walks the enemy along x each frame unless it is being knocked back. On a hit that does not kill,
 * EnemyHealth starts PullBack. PullBack plays the damaged animation, turns off detection and
 * slides the enemy 2 units, then after short pauses returns it to idle and finally to walking.
 * OnEnable restores the walking animation and detection whenever movement is turned back on for a
 * living enemy.
 */
using UnityEngine;
using System.Collections;

public class EnemyMove : AbstractAction {
	protected DirectionControl directionControl;
	protected EnemyDetectorCollision enemyDetectorCollision;
    public float origionMoveSpeed;
    public float moveSpeed;
    /// <summary>
    /// Set by PullBack to pause walking, and cleared only when PullBack finishes with the enemy
    /// still alive.
    /// </summary>
    protected bool isGetHit;

    public void Awake()
    {
        directionControl = GetComponent<DirectionControl>();
        enemyDetectorCollision = GetComponent<EnemyDetectorCollision>();

    }

    // Use this for initialization
    void Start () {
        base.Start();
        ChangeToAction();
	}

    private void OnEnable()
    {
        // The null check skips any enable that happens before the animator is assigned.
        if (animator != null && !IsDie())
        {
            ChangeToAction();
            enemyDetectorCollision.enabled = true;
            enemyDetectorCollision.isNearPlayer = false;

        }
    }

    // Update is called once per frame
    void Update () {
        if (!isGetHit)
        {
            if (directionControl.currentDirection.Equals("right"))
            {


                this.transform.Translate(new Vector2(-moveSpeed * Time.deltaTime, 0));


            }
            else
            {

                this.transform.Translate(new Vector2(-moveSpeed * Time.deltaTime, 0));



            }
        }
    }
   
    public IEnumerator PullBack()
    {
        animator.Play("Damaged");


        enemyDetectorCollision.enabled = false;
        isGetHit = true;
      


        string currentDirection = directionControl.currentDirection;

        float curX = transform.position.x;

        float deltaX;
        if (currentDirection.Equals("left"))
        {
            deltaX = -2;

        } else
        {
            // Facing "left" pushes 2 units toward -x, and any other facing pushes 2 units toward
            // +x. The slide moves at 10 units per second, so it lasts about 0.2 s.
            deltaX = 2;
        }

        Vector2 targetPoint = new Vector2(curX + deltaX, transform.position.y);

        while ( currentDirection.Equals("left") ? transform.position.x > targetPoint.x : transform.position.x < targetPoint.x && !IsDie())
        {
            transform.position = Vector3.MoveTowards(transform.position, targetPoint,  10*Time.deltaTime);
            yield return null;
        }

		yield return new WaitForSeconds (0.2f);
		if(!IsDie()) {
			animator.Play ("Idle");
		}

        yield return new WaitForSeconds(1);

		if (!IsDie()) {
			isGetHit = false;

			enemyDetectorCollision.enabled = true;
			ChangeToAction ();
			enabled = true;
		} 
     
    }

    public void SetSpeed(float speed) {
        moveSpeed = speed;
    }

    public void IncreaseSpeed(float time) {
        // Example: an origionMoveSpeed of 2 with time 1.5 gives a moveSpeed of 3.
        moveSpeed = origionMoveSpeed*time;
    }
}
