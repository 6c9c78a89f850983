/*
 * Spin skill active between StartHoiThien and FinishHoiThien. While it is on, each Update casts a
 * rightward ray of skillLength centred on the character and kills every Enemy on it with a hit
 * effect. Health.canGetHit stays false for the same span, so the player cannot be hit.
 */
using UnityEngine;

public class NejiSkill : Skill1 
{
    public float skillLength;
    RaycastHit2D[] hits;
    bool isUsingSkill = false;
    DirectionControl directionControl;
	// Use this for initialization
	void Start () 
	{
		base.Start();
        directionControl = gameObject.GetComponent<DirectionControl>();
    }
	
	// Update is called once per frame
	void Update () 
	{
		if(isUsingSkill) {
            // The origin is shifted left by half the length so the ray covers both sides; for
            // example, skillLength 4 at x 10 sweeps x 8 to 12.
            Vector2 rayOrigion = new Vector2(transform.position.x - skillLength/2, transform.position.y);
            //ray length
            DetectorCollision.rayLength = skillLength;
            DetectorCollision.DrawRay(rayOrigion, Vector2.right);
            hits = DetectorCollision.DetectedCollision(rayOrigion, Vector2.right);
            // Fewer than two hits are ignored, the same as the other ray-based skills.
            if (hits.Length > 1)
            {
                foreach (RaycastHit2D hit in hits)
                {
                    if(hit.collider.tag == "Enemy") {
                        hit.collider.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
                        SpecialEffectsHelper.Instance.HitEffect1(hit.collider.gameObject.transform.position, hit.collider.gameObject.transform.rotation);
                    }                    
                    
                }
            }
        }
    }

    public void StartHoiThien()
    {
        isUsingSkill = true;
        DisableCanGetHit();
    }   

    public void FinishHoiThien()
    {
        isUsingSkill = false;
        EnableCanGetHit();
    }

    public void MakeSkillSound()
    {
        SoundManager.Instance.MakeNejiSkillSound();
    }

    public void DisableCanGetHit()
    {
        Health.Instance.canGetHit = false;
    }

    public void EnableCanGetHit()
    {
        Health.Instance.canGetHit = true;
    }
}
