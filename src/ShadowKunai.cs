/*
 * Moves a thrown kunai along its facing direction until it touches Ground, where it stops and
 * plays the Explosion state after delayTime. Every frame it raycasts from either the flight origin
 * or the ground origin. Enemies on that ray die while the kunai is flying or isExplosing is set,
 * and are only stunned while it lies on the ground. Hide resets the ray length and the landing
 * flag and re-arms both skill-2 button cooldowns, so one kunai object can be reused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShadowKunai : MonoBehaviour
{
    public float moveSpeedX;
    public float moveSpeedY;
    public bool isOnGround;
    public bool isExplosing;
    RaycastHit2D[] hits;
    public Transform flyOrigion;
    public Transform onGroundOrigion;
    public Transform currentOrigion;
    public float length;
    public float delayTime;
    public float explosionLength;
    public float origionLength;
    void Update()
    {

        Debug.DrawRay(currentOrigion.position, GetRayDirection()*length, Color.red);
        // ban ngang
        if (!isOnGround)
        {
            // Translate works in local space, so a kunai turned 180 degrees on y moves leftward
            // with a positive moveSpeedX, which matches the direction GetRayDirection returns.
            currentOrigion = flyOrigion;
            transform.Translate(new Vector2(moveSpeedX *Time.deltaTime, moveSpeedY *Time.deltaTime));
           
        }
        else
        {
            currentOrigion = onGroundOrigion;
           
            
        }

        //lay ra cac doi tuong dua tren tia Ray
        hits = Physics2D.RaycastAll(currentOrigion.position, GetRayDirection(), length);
        if (hits.Length > 0)
        {
            foreach (RaycastHit2D hit in hits)
            {
                if (hit.collider.tag == "Enemy")
                {
                    // An enemy is handled again on every frame it stays on the ray, so a grounded
                    // kunai keeps calling Stun on it.
                    if (isExplosing || !isOnGround)
                    {
                        
                        SoundManager.Instance.MakeRandomHitSound();
                        hit.collider.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
                        SpecialEffectsHelper.Instance.GenRandomEffect(hit.collider.gameObject);
                    }
                    else
                    {
                        hit.collider.gameObject.GetComponent<AbstractEnemy>().Stun();
                    }
                    
                }
            }
            
        }
        
        
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // The !isOnGround check means landing happens once; later Ground contacts don't restart
        // the explosion timer.
        if (other.gameObject.tag == "Ground" && !isOnGround)
        {
            isOnGround = true;
            Explosion();
            GetComponent<Animator>().Play("OnGround");
        }
    }

    public Vector2 GetRayDirection()
    {
        // The cast truncates: a y angle of 180.0 gives -right, while 179.9 becomes 179 and gives
        // right.
        if ((int)transform.rotation.eulerAngles.y == 180)
        {
            return -Vector2.right;
        }

        return Vector2.right;
    }

    public void Explosion()
    {
        StartCoroutine(ExplosionThread(delayTime));
    }

    IEnumerator ExplosionThread(float time)
    {
        yield return new WaitForSeconds(time);
        this.GetComponent<Animator>().Play("Explosion");
    }

    public void ManualExplosion()
    {
        // Stops the pending ExplosionThread so the Explosion state isn't played a second time
        // after delayTime.
        StopAllCoroutines();
        GetComponent<Animator>().Play("Explosion");
    }
    public void Hide()
    {
        
        length =  origionLength;
        isOnGround = false;
        gameObject.SetActive(false);
        ButtonSkill2Left.Instance.SetCooldownAcive(true);
        ButtonSkill2Right.Instance.SetCooldownAcive(true);
    }


}
