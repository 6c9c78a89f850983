/*
 * Area attack: KyubiAttackEffect casts a ray of skillLength from the character position and kills
 * every Enemy it crosses, spawning a hit effect on each. The skill sound plays once per call, on
 * the first enemy found.
 */
using UnityEngine;

public class NarutoSkill : Skill1 
{
    public float skillLength;
    RaycastHit2D[] hits;
    DirectionControl directionControl;
    Animation animation;
    void Start() {
        base.Start();
        directionControl = GetComponent<DirectionControl>();
    }

    public void MakeSound()
    {
        SoundManager.Instance.MakeSealSound();
    }

    public void KyubiAttackEffect()
    {
        bool firstHit = false;
        DetectorCollision.rayOrigion = transform.position; //set ray at this position
        //ray length
        DetectorCollision.rayLength = skillLength;
        DetectorCollision.DrawRay();
        hits = DetectorCollision.DetectedCollision();
        // At least two hits are needed before anything is processed, so a ray that returns a
        // single enemy kills nothing.
        if (hits.Length > 1)
        {
            foreach (RaycastHit2D hit in hits)
            {
                if (hit.collider.tag == "Enemy") {
                    if(firstHit == false) {
                        firstHit = true;
                        SoundManager.Instance.MakeSkillSound();
                    }                    
                    hit.collider.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
                    
                    SpecialEffectsHelper.Instance.HitEffect2(hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation);
                }                    
            }
        }
    }
}
