/*
 * Moves a skill projectile that kills the enemies it touches. Each time it is enabled, it is
 * placed at fireBallPoint and faces directionControl's direction, turned 180 degrees about Y for
 * left. That direction is copied into currentDirection, so the sideways motion in Update keeps its
 * course even if the player turns. On touching an object tagged Enemy, it calls DyingBySkill,
 * plays a hit sound and spawns an effect. Disable restores the starting sprite before hiding the
 * object, so the next use begins from it.
 */
using UnityEngine;
public class NejiPushCharka : MonoBehaviour
{
	Vector3 minPos;
	public DirectionControl directionControl;
	public Vector3 positionWhenAppear;
	public Vector3 rotationWhenAppear;
	public Transform fireBallPoint;
	public float deltaX;
    public float moveSpeed;
    Sprite startSprite;
    string currentDirection;

    void Start()
    {
        minPos = GetComponent<BoxCollider2D>().bounds.min;
        startSprite = GetComponent<SpriteRenderer>().sprite;
    }
    public void Update()
    {
        if (currentDirection == "right")
        {
            transform.position = new Vector3(transform.position.x + moveSpeed * Time.deltaTime, transform.position.y, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(transform.position.x - moveSpeed * Time.deltaTime, transform.position.y, transform.position.z);
        }
    }
    void OnEnable ()
	{
		transform.position = fireBallPoint.position;
		if (directionControl.currentDirection == "left")
		{
			rotationWhenAppear = new Vector3(0,180,0);
            currentDirection = "left";
        }
		else
        {
            currentDirection = "right";
            rotationWhenAppear = new Vector3(0,0,0);
        }
		transform.rotation = Quaternion.Euler(rotationWhenAppear);
	}

	void SetCanAttack()
	{
		directionControl.gameObject.GetComponent<AttackScript>().canAttack = true;
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
            SoundManager.Instance.MakeHit1Sound();
            SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
        }

    }
    
    public void Disable()
    {
        GetComponent<SpriteRenderer>().sprite = startSprite;
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Unlike Update, Jump reads directionControl at call time, so it shifts deltaX toward where
    /// the player faces now. Building a Vector2 also sets z to 0.
    /// </summary>
    public void Jump()
    {
        if (directionControl.currentDirection == "right")
        {
            transform.position = new Vector2(transform.position.x + deltaX, transform.position.y);
        }
        else
        {
            transform.position = new Vector2(transform.position.x - deltaX, transform.position.y);
        }
    }
}
