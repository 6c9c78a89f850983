/*
 * Runs a dash skill: ChangeToSkillMove plays the SkillMove animation and fixes a target point
 * deltaXMoveSkill away in the facing direction. Each Update then moves toward that point at
 * speedMoveSkill, while a ray of skillLength from the current position kills every collider tagged
 * Enemy, with a random hit sound and effect. Reaching the target x ends the dash and plays
 * EndSkill. StartChidori and FinishChidori toggle Health.isDie around the move, and the button
 * helpers switch the cooldown on both skill-2 buttons.
 */
using UnityEngine;
using System;

public class KakashiSkill : Skill2 
{	
    public float skillLength;
    public float deltaXMoveSkill;
    RaycastHit2D[] hits;
    bool isUsingSkill = false;
    DirectionControl directionControl;
	Vector3 targetPoint = new Vector3();
    public float speedMoveSkill;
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
            DetectorCollision.rayOrigion = gameObject.transform.position; //set ray at this position
            //ray length
            DetectorCollision.rayLength = skillLength;
            hits = DetectorCollision.DetectedCollision();
            foreach (RaycastHit2D hit in hits)
            {
                if(hit.collider.tag == "Enemy") {
                    SoundManager.Instance.MakeRandomHitSound();
                    SpecialEffectsHelper.Instance.GenEffect(UnityEngine.Random.Range(1, 4), hit.collider.gameObject);
                    hit.collider.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
                }                    
            }
            transform.position = Vector3.MoveTowards(transform.position, targetPoint, Time.deltaTime*speedMoveSkill);
            // The exact x comparison holds because MoveTowards lands exactly on the target once
            // the remaining distance is smaller than one step.
            if(transform.position.x == targetPoint.x) {
                isUsingSkill = false;
                animator.Play("EndSkill");
            }
        }
    }  

    public void ChangeToSkillMove()
    {
        isUsingSkill = true;
        animator.Play("SkillMove");
        // Any direction other than "right" dashes left.
        if(directionControl.currentDirection == "right") {
            targetPoint = new Vector3(transform.position.x + deltaXMoveSkill,transform.position.y, transform.position.z);
        }
        else {
            targetPoint = new Vector3(transform.position.x - deltaXMoveSkill,transform.position.y, transform.position.z);
        }
    }

    public void StartChidori()
    {
        // Marks the player as dead on Health while the skill runs; SetNormal clears the flag again
        // and resets the tag to Player.
        gameObject.GetComponent<Health>().isDie = true;
        SoundManager.Instance.MakeChidoriSound();
    }

    void SetNormal()
    {
        gameObject.GetComponent<Health>().isDie = false;
        gameObject.tag = "Player";
    }

    public void FinishChidori()
    {
        SetNormal();
    }
    public void DeActiveSkillButton() {
        ButtonSkill2Left.Instance.SetCooldownAcive(false);
        ButtonSkill2Right.Instance.SetCooldownAcive(false);
    }

    public void ActiveSkillButton() {
        ButtonSkill2Left.Instance.SetCooldownAcive(true);
        ButtonSkill2Right.Instance.SetCooldownAcive(true);
    }

    public void MakeHandSealSkillSound() {
        SoundManager.Instance.MakeMissSound();
    }

    /// <summary>
    /// Acts only while a dash is running: it stops the Update loop, clears isDie and re-enables
    /// both skill buttons, without playing EndSkill.
    /// </summary>
    public override void FinishSkillAttackWhenMissBoss() {
        if(isUsingSkill) {
            isUsingSkill = false;
            FinishChidori();
            ActiveSkillButton();
        }
    }
}
