/*
 * Per-frame player detection for a melee enemy, using a ray from rayOrigionTransform along
 * rayDirection. The ray reaches half the collider width plus the attack reach. When the ray finds
 * the Player, the enemy stops, idles and starts its attack, then skips detection for
 * ATTACK_COOLDOWN seconds. When no player is seen, it keeps moving. SetSide aims the ray and sets
 * the DirectionControl facing together.
 */
using UnityEngine;
using System.Collections;

public class EnemyDetectorCollision : MonoBehaviour {

    protected Ray2D ray;
    protected RaycastHit2D[] hits;
    public Vector2 rayDirection;
    public float rayLength;
	public float attackLength;
    protected float widthBound;
    protected Vector2 rayOrigion;
    public EnemyAttack attackScript;
    public EnemyMove enemyMoveControl;
    public DirectionControl directionControl;
    public bool isNearPlayer;
	public float attackCooldownTime;

    /// <summary>
    /// Seconds between attacks, copied into attackCooldownTime each time an attack starts.
    /// </summary>
    private float ATTACK_COOLDOWN = 1.2f;

    protected Animator animator;
    private bool isIdle;

    public bool isMidNinja;
    private bool isInDelay;

    public float deltaX;
    public Transform rayOrigionTransform;
    public string startRayDirection = "right";

    private void Awake()
    {
        enemyMoveControl = GetComponent<EnemyMove>();
        directionControl = GetComponent<DirectionControl>();
        attackScript = GetComponent<EnemyAttack>();
		widthBound = GetComponent<BoxCollider2D> ().bounds.size.x / 2;
       
    }

    void Start () {
        animator = GetComponent<Animator>();
		// attackLength is taken from the attack script first; rayLength is then fixed from the half
		// width plus attackLength.
		attackLength = attackScript.attackLength;
		// Example: a box 1.2 wide gives a half width of 0.6, and with attackLength 0.5 the
		// rayLength is 1.1.
		rayLength = widthBound + attackLength;
        rayOrigion = rayOrigionTransform.position;
    }

    private void OnEnable()
    {
        // Re-enabling clears the delay, so a freshly enabled detector can attack at once even if
        // the countdown had not finished.
        isInDelay = false;
    }

    // Update is called once per frame
    void Update () {


		// The delay ends when the countdown drops below zero. The value then stays negative until
		// the next attack sets it again.
		if(attackCooldownTime>=0) {
			attackCooldownTime-=Time.deltaTime;
			if(attackCooldownTime<0) {
				isInDelay=false;
			}
		}

			

        if (!enemyMoveControl.IsDie())
        {
            
            // isNearPlayer is reset every frame and stays false during the delay, because no ray
            // is cast then.
            isNearPlayer = false;
            rayOrigion = rayOrigionTransform.position;
            if (!isInDelay)
            {
 
                hits = DetectedCollision();

                foreach (RaycastHit2D hit in hits)
                {
                    if (hit.collider.tag == "Player")
                    {
                        isNearPlayer = true;
                        enemyMoveControl.enabled = false;
                        ChangeToIdle();
                        break;
                    }
                }
            }

            if (!isNearPlayer && !isInDelay)
            {
                isIdle = false;
                enemyMoveControl.enabled = true;
            }
            else if (!isInDelay)
            {
				// Reached on the first frame the player is seen after a delay ends. The attack
				// starts, and later frames skip detection until the cooldown runs out.
				attackCooldownTime= ATTACK_COOLDOWN;
                attackScript.ChangeToAction();
                isInDelay = true;
            }
        }
        

    }

    public void ChangeToIdle()
    {
        if (!isIdle)
        {
            isIdle = true;
            animator.Play("Idle");
        }

    }

    public void DrawRay()
    {
        Debug.DrawRay(rayOrigion + new Vector2(0, 0), rayDirection * rayLength, Color.red);
    }


    public RaycastHit2D[] DetectedCollision(Vector2 position, Vector2 direction)
    {
        return Physics2D.RaycastAll(position, direction, rayLength);
    }

    public RaycastHit2D[] DetectedCollision()
    {
        return Physics2D.RaycastAll(rayOrigion + new Vector2(0, 0), rayDirection, rayLength);
    }

	public RaycastHit2D[] DetectedCollision(float range) {
		return Physics2D.RaycastAll(rayOrigion + new Vector2(0, 0), rayDirection, range);
	}

    public void ChangeRayDirection()
    {
        rayDirection = -rayDirection;
    }

    public void SetSide(string direction)
    {
        // A "right" side faces negative x, so the ray points at (-1, 0). Any other value points it
        // at (1, 0) and turns the facing to "left".
        if (direction.Equals("right"))
        {

            rayDirection = -Vector2.right;
            directionControl.currentDirection = "right";
        } else
        {
            rayDirection = Vector2.right;
            directionControl.changeDirection("left");
        }


     
    }
    /// <summary>
    /// Run as a coroutine, it turns the detector back on one second later.
    /// </summary>
    public IEnumerator EnableDetector() {
        yield return new WaitForSeconds(1);
        enabled = true;
    }

    

}
