/*
 * A skill projectile that always moves by moveSpeedX and moveSpeedY per second in local space and
 * kills any enemy it touches. While isAttacking it also casts a ray along its facing every frame
 * to kill enemies on it. It destroys itself off screen or through Remove, and it exposes sound
 * helpers and a reset of the time scale to 1.
 */
using UnityEngine;

public class SkillObjectOnePiece : MonoBehaviour
{
    public float moveSpeedX;
    public float moveSpeedY;

    public Transform rayOrighinal;
    public float rayLength;
    protected RaycastHit2D[] hits;

    public bool isAttacking;

    void Update()
    {
        // IsFaceRight is called each frame here and logs the y angle every time.
        Debug.DrawRay(rayOrighinal.position, (IsFaceRight() ? Vector2.right : Vector2.left) * rayLength, Color.red);
        // Movement continues even while attacking, unlike ExplosionSkillObject, which stops after
        // exploding.
        transform.Translate(new Vector2(moveSpeedX * Time.deltaTime, moveSpeedY * Time.deltaTime));
        if (isAttacking)
        {
            CastAttack(0);
        }
    }

    public virtual void CastAttack(int isStrongAtk)
    {
        hits = Physics2D.RaycastAll(rayOrighinal.position, IsFaceRight() ? Vector2.right : Vector2.left, rayLength);
        foreach(var hit in hits)
        {
            if(hit.collider.gameObject.tag == "Enemy")
            {
                SoundManager.Instance.MakeRandomHitSound();
                hit.collider.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
                SpecialEffectsHelper.Instance.GenRandomEffect(hit.collider.gameObject);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Enemy")
        {
            SoundManager.Instance.MakeRandomHitSound();
            other.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
            SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
        }
    }
    public bool IsFaceRight()
    {
        Debug.Log(transform.rotation.eulerAngles.y);
        // Only a y angle of exactly 0 counts as right.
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

    public void MakeWaterSound()
    {
        SoundManager.Instance.MakeWaterSound();
    }

    public void MakeSumonSound()
    {
        SoundManager.Instance.MakeSealSound();
    }
    public void NormalTimeScaleSkillObject()
    {
        Time.timeScale = 1f;
    }
}
