/*
 * Skill projectile that explodes on its first enemy and kills every enemy it overlaps. OnEnable
 * reads the Y rotation to choose movedirection, and Update moves the object along X at moveSpeed
 * in that direction. OnTriggerEnter2D plays the explosion animation and sound once, then turns off
 * each enemy's EnemyMove, calls DyingBySkill and spawns a hit effect. DetectedCollision casts a
 * ray from rayOrigionObject opposite to the travel direction.
 */
using UnityEngine;

public class GreatRaseganObject : ItemScript 
{
    bool hasExplosion;

    Ray2D ray;

    private RaycastHit2D[] hits;
  
  public float rayLength;
 
  public Transform rayOrigionObject;

  public int movedirection;
	// Update is called once per frame
	public void Update()
	{
        // Example: with moveSpeed 5 and movedirection -1, a 0.02 s frame moves it 0.1 units left.
        transform.position = new Vector3(transform.position.x + moveSpeed * movedirection * Time.deltaTime, transform.position.y ,transform.position.z);
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            if(!hasExplosion)
            {
                // hasExplosion is not reset in this class, so later enemies still die but the
                // explosion does not replay.
                hasExplosion = true;
                
                GetComponent<Animator>().Play("Explosion");
                
                SoundManager.Instance.MakeNejiSkillSound();
            }
          
            SoundManager.Instance.MakeRandomHitSound();
            if(other.gameObject.GetComponent<EnemyMove>() != null) other.gameObject.GetComponent<EnemyMove>().enabled = false;
            other.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
            SpecialEffectsHelper.Instance.KunaiHitEffect(other.gameObject.transform.position, other.gameObject.transform.rotation);
        }
        
    }

    public void OnEnable()
    {
        // The cast to int truncates, so a Y angle of 179.9 does not count as 180; only a full
        // 180-degree turn reverses travel.
        if((int)transform.rotation.eulerAngles.y == 180)
        {
            movedirection = -1;
        }
        else
        {
            movedirection = 1;
        }
    }

    public Vector2 GetRayDirection ()
    {
        if((int)transform.rotation.eulerAngles.y == 180)
        {
            return Vector2.right;
        }
        return -Vector2.right;
    }

    public RaycastHit2D[] DetectedCollision ()
   {
        return Physics2D.RaycastAll (rayOrigionObject.position, GetRayDirection(), rayLength);
   }

    public void Remove()
    {
        Destroy(this.gameObject);
    }

    public void DeActive()
    {
        this.gameObject.SetActive(false);
    }
}
