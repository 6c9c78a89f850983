/*
 * A projectile that travels until it touches an enemy. That contact kills the enemy, plays
 * Explosion and sets hasExplosion, which stops the movement. From then on, Update casts a ray
 * along the facing every frame and kills any enemy on it. The object destroys itself when no
 * camera sees it or when Remove is called.
 */
using UnityEngine;

public class ExplosionSkillObject : MonoBehaviour
{
    public float moveSpeedX;
    public float moveSpeedY;

    public Transform rayOrighinal;
    public float rayLength;
    protected RaycastHit2D[] hits;

    public bool hasExplosion;

    void Update()
    {
        Debug.DrawRay(rayOrighinal.position, (IsFaceRight() ? Vector2.right : Vector2.left) * rayLength, Color.red);
        if (!hasExplosion)
        {
            // Translate works in local space, so after a 180-degree turn about y a positive
            // moveSpeedX moves the object left in world space.
            transform.Translate(new Vector2(moveSpeedX * Time.deltaTime,moveSpeedY * Time.deltaTime));
        }
        if (hasExplosion)
        {
            CastAttack(0);
        }
        
    }

    public virtual void CastAttack(int isStrongAtk)
    {
        hits = Physics2D.RaycastAll(rayOrighinal.position, IsFaceRight() ? Vector2.right : Vector2.left, rayLength);
        foreach (var hit in hits)
        {
            if (hit.collider.gameObject.tag == "Enemy")
            {
                SoundManager.Instance.MakeRandomHitSound();
                hit.collider.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
                SpecialEffectsHelper.Instance.GenRandomEffect(hit.collider.gameObject);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            SoundManager.Instance.MakeBombSound();
            other.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
            SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
            GetComponent<Animator>().Play("Explosion");
            hasExplosion = true;
        }
        
    }
    public bool IsFaceRight()
    {
        // Only a y angle of exactly 0 counts as facing right; 180 or any other angle counts as
        // left.
        if (transform.rotation.eulerAngles.y == 0)
        {
            return true;

        }
        else return false;
    }

    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }

    public void Remove()
    {
        Destroy(gameObject);
    }
}
