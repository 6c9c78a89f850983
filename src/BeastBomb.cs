using UnityEngine;

/// <summary>
/// Skill that locks the player out of attacking and throwing during the seal, then releases a
/// projectile facing the current direction.
/// </summary>
public class BeastBomb : Skill1
{
    DirectionControl directionControl;

    public GameObject waterDragon;
    public Transform waterDragonPoint;

    private AttackScript attackControl;
    private ThrowScript throwScript;

    private ControllerUseSkill controllerUseSkill;
    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
        rig2D = this.GetComponent<Rigidbody2D>();
        
        attackControl = AttackScript.Instance;
        throwScript = ThrowScript.Instance;

        directionControl = GetComponent<DirectionControl>();

        controllerUseSkill = ControllerUseSkill.Instance;
    }

    public void StartWaterDragon()
    {
        //Set isDie of Health = true , so that the enemy cannot target to damage him.
        Health.Instance.isDie = true;

        //Disable Attack and Throwkunai
        attackControl.canAttack = false;
        // The pending return to idle is cancelled so it cannot cut into the seal animation.
        // FinishWaterDragon schedules it again.
        attackControl.CancelAutoReturn();

        throwScript.canThrow = false;

        SoundManager.Instance.MakeSealSound();
    }

    public void FinishWaterDragon()
    {
        //Set isDie of Health = false , so that the enemy can target to damage him again.
        Health.Instance.isDie = false;

        //Enable Attack and Throwkunai
        attackControl.canAttack = true;
        throwScript.canThrow = true;

        attackControl.AutoReturn(delayToReturnIdle);
    }

    public void GenDragon()
    {
        // Control is handed back and the cooldown on both skill buttons is started before the
        // projectile spawns.
        FinishWaterDragon();
        ActiveSkillButton();
        SoundManager.Instance.MakeWaterSound();
        // The spawned object's direction follows DirectionControl's string and not the transform.
        // Both branches use the same rotation.
        if (directionControl.currentDirection == "left")
        {
            GameObject waterDragonObject = Instantiate(waterDragon, waterDragonPoint.position, this.gameObject.transform.rotation);
            waterDragonObject.GetComponent<ItemScript>().direction = "left";
        }
        else
        {
            GameObject waterDragonObject = Instantiate(waterDragon, waterDragonPoint.position, this.gameObject.transform.rotation);
            waterDragonObject.GetComponent<ItemScript>().direction = "right";
        }
    }

    public void ActiveSkillButton()
    {
        ButtonSkill1Left.Instance.SetCooldownAcive(true);
        ButtonSkill1Right.Instance.SetCooldownAcive(true);
    }

}
