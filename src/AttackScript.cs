/*
 * Drives the player's melee attack from keyboard and mouse input. AttackLeft and AttackRight turn
 * the player and start the move, and Attack casts the shared DetectorCollision ray to kill
 * enemies. After a hit or a miss, a BackToIdle coroutine started by name returns to Idle and
 * reopens attacking once the matching delay has passed. canAttack is the gate that every entry
 * point shares, and isFightingWithBoss blocks mouse input and the automatic re-enable. It reads
 * Health and ControllerUseSkill on the same object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AttackScript : AbstractAction
{

    public int maxTypeAttack;//the max type Attack

    public int minTypeAttack;// the min type Attack

    public int currentTypeAttack;// the current type Attack

    public float miss_delayTime;

    public float hit_delayTime;
    //the Length of ray which use to detection the hit
    public float attackLength;

    private RaycastHit2D[] hits;

    private bool isHit;

    public GameObject missAnimation;

    public MoveScript moveScript;

    private int typeEffect = 1;
    public DirectionControl directionControl;
    private Hashtable stateTable;

    ControllerUseSkill controllerUseSkill;
    Health healthScript;
    public bool canAttack = true;

    public static AttackScript Instance;

    public bool canClick;
    public bool isFightingWithBoss;

    [HideInInspector]
    public BoxCollider2D box2D;

    void Awake()
    {
        healthScript = GetComponent<Health>();
        moveScript = gameObject.GetComponent<MoveScript>();
        directionControl = gameObject.GetComponent<DirectionControl>();
        controllerUseSkill = GetComponent<ControllerUseSkill>();
        Instance = this;
    }
    //init default animation
    public void Start()
    {
        base.Start();
        // Attack increments before it uses the value, so with min 1 and max 3 the attack states
        // run 2, 3, 1, 2 and so on.
        currentTypeAttack = minTypeAttack;
        StartCoroutine(SetCanClick());
        box2D = GetComponent<BoxCollider2D>();
    }
    
    public IEnumerator SetCanClick()
    {
        yield return new WaitForSeconds(0.4f);
        canClick = true;
    } 
    void Update()
    {
        // reload level
        if (Input.GetKeyDown(KeyCode.R))
        {
            Debug.Log("reset");
            Application.LoadLevel(Application.loadedLevel);
        }
        
        //press left arrow  to attack left
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            AttackLeft();
        }
        //press right arrow  to attack right
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            AttackRight();
        }

        if (Input.GetMouseButtonDown(0) && !isFightingWithBoss && canClick)
        {
            // Clicks in the bottom fifth of the screen, or while paused, do not attack.
            // Screen.width / 2 is integer division, so on a 1080-pixel width the split is at 540
            // and a click exactly there triggers neither side.
            if (Input.mousePosition.y > Screen.height / 5 && GameManager.Instance().gameState != GameState.Paused)
            {
                if (Input.mousePosition.x > Screen.width / 2)
                {
                    AttackRight();
                }
                if (Input.mousePosition.x < (Screen.width / 2))
                {
                    AttackLeft();
                }
            }
        }
    }

    public virtual void AttackLeft()
    {
        //kiem tra neu van chua attack xong
        if (canAttack && !IsDie())
        {
            // canAttack is cleared before moving so repeated presses cannot start a second attack
            // until Attack or BackToIdle sets it again; any pending return to Idle is cancelled so
            // it cannot interrupt the move.
            canAttack = false;
            CancelAutoReturn();
            directionControl.changeDirection("left");
            animator.Play("Move");
            moveScript.StartMoveLeft();
        }
    }

    public virtual void AttackRight()
    {
        if (canAttack && !IsDie())
        {
            canAttack = false;
            CancelAutoReturn();
            directionControl.changeDirection("right");
            animator.Play("Move");
            moveScript.StartMoveRight();
        }
    }

    public void Attack()
    {
        isHit = false;
        currentTypeAttack++;
        if (currentTypeAttack > maxTypeAttack)
        {
            currentTypeAttack = minTypeAttack;
        }
        // Rebuilds the shared ray from the collider centre; its length is half the collider width
        // plus attackLength, e.g. width 1 and attackLength 0.5 give 1.0, reaching 0.5 beyond the
        // front edge.
        DetectorCollision.rayOrigion = (Vector2)box2D.bounds.center;
        DetectorCollision.rayLength = DetectorCollision.widthBound + attackLength;
        hits = DetectorCollision.DetectedCollision();
        
        foreach(var hit in hits)
        {
            if(hit.collider.tag == "Enemy" && !IsDie())
            {
                SoundManager.Instance.MakeRandomHitSound();
                hit.collider.gameObject.GetComponent<AbstractEnemy>().Dying();
                isHit = true;
                SpecialEffectsHelper.Instance.GenRandomEffect(hit.collider.gameObject);
            }
        }
        // After a hit the player may attack again at once; after a miss attacking stays locked
        // until BackToIdle reopens it after miss_delayTime.
        if (isHit)
        {
            canAttack = true;
            AutoReturn(hit_delayTime);
        }
        else
        {
            // add effect miss
            SoundManager.Instance.MakeMissSound();
            missAnimation.SetActive(true);
            canAttack = false;
            AutoReturn(miss_delayTime);
        }
    }

    /// <summary>
    /// Hides rather than overrides the base method, so a call through an AbstractAction reference
    /// plays nameState unchanged; here the state name is built from the counter, e.g. Attack2.
    /// </summary>
    public void ChangeToAction()
    {
        if (!IsDie())
        {
            nameState = "Attack" + currentTypeAttack;
            base.ChangeToAction();
        }
        
    }

    public void CancelAutoReturn()
    {
        // StopCoroutine with a string only stops coroutines started with the same string, which is
        // why AutoReturn starts BackToIdle by name.
        StopCoroutine("BackToIdle");
    }


    public void AutoReturn(float time)
    {
        CancelAutoReturn();
        // The skill flag is cleared first because BackToIdle only returns to Idle when no skill is
        // in use.
        controllerUseSkill.SetNotUsingOneSKill();
        StartCoroutine("BackToIdle", time);
    }

    public IEnumerator BackToIdle(float time)
    {
        yield return new WaitForSeconds(time);
        // Does nothing if the player died or a skill started during the wait; WaitForSeconds uses
        // scaled time, so slow motion lengthens the delay.
        if (!healthScript.isDie && !controllerUseSkill.isUsingOneSkill)
        {
            animator.Play("Idle");
            if (!isFightingWithBoss)
            {
                canAttack = true;
            }
        }
    }

    public void SetCanAttack()
    {
        if (!isFightingWithBoss)
        {
            canAttack = true;
        }
    }

    public void DisableAttackWhenDie()
    {
        CancelAutoReturn();
        canAttack = false;
    }

    public void DissableCanAttack()
    {
        canAttack = false;
    }

    public virtual bool FastAttackLeft()
    {
        return false;
    }

    public virtual bool FastAttackRight()
    {
        return false;
    }
}
