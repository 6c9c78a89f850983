/*
 * Skill1 subclass that dashes the character and kills enemies along a ray. ChangeToSkillMove sets
 * a target deltaXMoveSkill units ahead in the facing direction and turns the dash on. While it is
 * on, each frame casts through DetectorCollision from the current position, kills each enemy hit
 * with a random effect, and moves toward the target at speedMoveSkill. StartChidori sets
 * Health.isDie, and SetNormal clears it, restores the Player tag and stops the dash.
 */
using System;
using UnityEngine;

public class HindanSkill1 : Skill1
{
    // Use this for initialization
    public float skillLength, deltaXMoveSkill;
    private RaycastHit2D[] hits;
    private bool isUsingSkill = false;
    private DirectionControl directionControl;
    private Vector3 targetPoint;
    public float speedMoveSkill;
    /// <summary>
    /// new hides Skill1.Start, and calling base.Start first keeps the parent's setup before
    /// DirectionControl is fetched.
    /// </summary>
    new void Start() {
        base.Start();
        directionControl = GetComponent<DirectionControl>();
    }
    // Update is called once per frame
    void Update()
    {
        if (isUsingSkill)
        {
            // The origin and length are set before each detection, so the ray follows the moving
            // character.
            DetectorCollision.rayOrigion = transform.position;
            DetectorCollision.rayLength = skillLength;
            hits = DetectorCollision.DetectedCollision();
            foreach (RaycastHit2D hit in hits)
            {
                if (hit.collider.tag == "Enemy")
                {
                    // Integer Random.Range excludes 4, so the effect index is 1, 2 or 3.
                    SpecialEffectsHelper.Instance.GenEffect(UnityEngine.Random.Range(1, 4),
                        hit.collider.gameObject);
                    hit.collider.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
                }
            }
            // MoveTowards never overshoots, so the character stops at targetPoint even while the
            // flag stays on.
            transform.position = Vector3.MoveTowards(transform.position, 
                    targetPoint, Time.deltaTime * speedMoveSkill);
        }
    }
    public void ChangeToSkillMove()
    {
        isUsingSkill = true;
        // Any direction other than "right" dashes left.
        if (directionControl.currentDirection == "right")
        {
            targetPoint = new Vector3(transform.position.x + deltaXMoveSkill, 
                transform.position.y, transform.position.z);
        } else
        {
            targetPoint = new Vector3(transform.position.x - deltaXMoveSkill,
                transform.position.y, transform.position.z);
        }
    }
    public void StartChidori()
    {
        GetComponent<Health>().isDie = true;
        SoundManager.Instance.MakeSealSound();
    }
    private void SetNormal()
    {
        GetComponent<Health>().isDie = false;
        gameObject.tag = "Player";
        isUsingSkill = false;
    }
    public void DeActiveSkillButton()
    {
        ButtonSkill1Left.Instance.SetCooldownAcive(false);
        ButtonSkill1Right.Instance.SetCooldownAcive(false);
    }
    public void ActiveSkillButton()
    {
        ButtonSkill1Left.Instance.SetCooldownAcive(true);
        ButtonSkill1Right.Instance.SetCooldownAcive(true);
    }
    public void MakeHandSealSkillSound()
    {
        SoundManager.Instance.MakeMissSound();
    }
    public void MakeKunaiSound()
    {
        SoundManager.Instance.MakeKunaiSound();
    }
    public void MakeMissSound()
    {
        SoundManager.Instance.MakeMissSound();
    }
}
