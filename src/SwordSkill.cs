/*
 * A Skill1 that locks attacking and throwing while the water dragon starts. It later unlocks them,
 * queues the return to Idle and re-enables the cooldowns on both skill buttons. GenDragon also
 * spawns the dragon prefab at waterDragonPoint with the player's rotation and tells it which way
 * it faces. PauseTime and ResumeTime set the global time scale.
 */
using UnityEngine;

public class SwordSkill : Skill1
{
    private DirectionControl directionControl;
    public GameObject waterDragon;
    public Transform waterDragonPoint;
    AttackScript attackControl;
    ThrowScript throwScript;
    ControllerUseSkill controllerUseSkill;

    void Start()
    {
        animator = GetComponent<Animator>();
        rig2D = GetComponent<Rigidbody2D>();
        // These singletons are set in their Awake methods, which Unity runs before any Start for
        // objects active at scene load.
        attackControl = AttackScript.Instance;
        throwScript = ThrowScript.Instance;

        directionControl = GetComponent<DirectionControl>();
        controllerUseSkill = ControllerUseSkill.Instance;
    }

    public void StartWaterDragon()
    {
        attackControl.canAttack = false;
        attackControl.CancelAutoReturn();
        throwScript.canThrow = false;
        SoundManager.Instance.MakeCloneSound();
    }

    public void FinishWaterDragon()
    {
        attackControl.canAttack = true;
        throwScript.canThrow = true;
        // AutoReturn also clears the skill flag, and after delayToReturnIdle it plays Idle if the
        // player is alive and no skill is in use.
        attackControl.AutoReturn(delayToReturnIdle);
    }

    public void PauseTime()
    {
        Time.timeScale = 0.2f;
    }

    public void ResumeTime()
    {
        Time.timeScale = 1f;
    }

    public void GenDragon()
    {
        FinishWaterDragon();
        ActiveSkillButton();
        if (directionControl.currentDirection == "left")
        {
            // Both branches spawn the same prefab with the same rotation; only the direction
            // string given to ItemScript differs.
            GameObject waterDragonObject = Instantiate(waterDragon, waterDragonPoint.position, gameObject.transform.rotation);
            waterDragonObject.GetComponent<ItemScript>().direction = "left";
        }
        else
        {
            GameObject waterDragonObject = Instantiate(waterDragon, waterDragonPoint.position, gameObject.transform.rotation);
            waterDragonObject.GetComponent<ItemScript>().direction = "right";
        }
    }

    public void FinishSKill()
    {
        FinishWaterDragon();
        ActiveSkillButton();
    }

    public void ActiveSkillButton()
    {
        ButtonSkill1Left.Instance.SetCooldownAcive(true);
        ButtonSkill1Right.Instance.SetCooldownAcive(true);
    }

    public void MakeSwordThrowSound()
    {
        SoundManager.Instance.MakeTeleportSound();
    }
}
