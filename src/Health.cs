/*
 * Player health: each accepted hit takes one point from the shared health bar, and while points
 * remain the player flickers and ignores hits for INVISiBLE_COOLDOWN seconds, counted down in
 * Update. At zero the player is knocked back, plays its death state, is marked dead and loses the
 * ability to attack, and GameOver runs a second later. The three Dying overloads differ only in
 * how the knockback direction and force are chosen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Health : AbstractAction
{
    public bool isDie;
    public bool canGetHit = true;

    public DirectionControl directionControl;
    public AttackScript attackController;

    // invisble time after get a damge
    public float invisibleTime;
    public float INVISiBLE_COOLDOWN = 1.5f;

    public FlickerEffect flickerEffect;
    public HealthBarScript healthbar;
    public static Health Instance;
    /// <summary>
    /// Typed as Item but filled from HealthItem, which therefore derives from Item.
    /// </summary>
    private Item healthItem;

    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        base.Start();
        healthItem = GetComponent<HealthItem>();
        attackController = GetComponent<AttackScript>();
        directionControl = GetComponent<DirectionControl>();
        flickerEffect = GetComponent<FlickerEffect>();
        healthbar = HealthBarScript.instance;
    }

    // Update is called once per frame
    void Update()
    {
        // Counts down only while non-negative: with 1.5 seconds, hits are accepted again on the
        // first frame the value drops below zero, after which this branch stops running.
        if(invisibleTime >= 0)
        {
            invisibleTime -= Time.deltaTime;
            if (invisibleTime < 0)
            {
                canGetHit = true;
            }
        }
    }

    // uptodate this function handel when be hitted
    public virtual void Dying(string direction, float xForce, float yForce)
    {
        // if have died 
        if(isDie)
        {
            return;
        }
        if (!canGetHit)
        {
            return;
        }
        healthbar.DecreaseHealth(1);
        // Decrease first, then test: at 3 points a hit leaves 2 and starts the invulnerable
        // window, at 1 point it leaves 0 and the player dies.
        if (healthbar.current_Health > 0)
        {
            canGetHit = false;
            invisibleTime = INVISiBLE_COOLDOWN;
            flickerEffect.StartEffect();
        }
        else
        {
            attackController.CancelAutoReturn();
            // Faces the given side and pushes the other way: direction right with xForce 200 and
            // yForce 100 gives a force of (-200, 100).
            directionControl.changeDirection(direction);
            if (direction == "right")
            {
                rig2D.AddForce(new Vector2(-xForce, yForce));
            }
            else rig2D.AddForce(new Vector2(xForce, yForce));

            // This is the base ChangeToAction, which plays the nameState set on this component.
            ChangeToAction();
            isDie = true;
            AttackScript.Instance.DisableAttackWhenDie();
            StartCoroutine(GameOver());
        }
        // gen effect hitted
        SpecialEffectsHelper.Instance.HitEffect2(transform.position, transform.rotation);
        SoundManager.Instance.MakeRandomHitSound();
    }

    public virtual void Dying(string direction)
    {
        // if have died 
        if (isDie)
        {
            return;
        }
        if (!canGetHit)
        {
            return;
        }
        healthbar.DecreaseHealth(1);
        if (healthbar.current_Health > 0)
        {
            canGetHit = false;
            invisibleTime = INVISiBLE_COOLDOWN;
            flickerEffect.StartEffect();
        }
        else
        {
            attackController.CancelAutoReturn();
            directionControl.changeDirection(direction);
            if (direction == "right")
            {
                // Fixed knockback of 200 sideways and 100 up, away from the given side.
                rig2D.AddForce(new Vector2(-200f, 100f));
            }
            else rig2D.AddForce(new Vector2(200f, 100f));

            ChangeToAction();
            isDie = true;
            AttackScript.Instance.DisableAttackWhenDie();
            StartCoroutine(GameOver());
        }
        // gen effect hitted
        SpecialEffectsHelper.Instance.HitEffect2(transform.position, transform.rotation);
        SoundManager.Instance.MakeRandomHitSound();
    }

    public virtual void Dying()
    {
        // if have died 
        if (isDie)
        {
            return;
        }
        if (!canGetHit)
        {
            return;
        }
        healthbar.DecreaseHealth(1);
        if (healthbar.current_Health > 0)
        {
            canGetHit = false;
            invisibleTime = INVISiBLE_COOLDOWN;
            flickerEffect.StartEffect();
        }
        else
        {
            attackController.CancelAutoReturn();
            // Uses the current facing without turning, so the push goes opposite to where the
            // player looks.
            if (directionControl.currentDirection == "right")
            {
                rig2D.AddForce(new Vector2(-200f, 100f));
            }
            else rig2D.AddForce(new Vector2(200f, 100f));

            ChangeToAction();
            isDie = true;
            AttackScript.Instance.DisableAttackWhenDie();

            StartCoroutine(GameOver());
        }
        // gen effect hitted
        SpecialEffectsHelper.Instance.HitEffect2(transform.position, transform.rotation);
        SoundManager.Instance.MakeRandomHitSound();
    }

    public IEnumerator GameOver()
    {
        // WaitForSeconds uses scaled time, so at a 0.3 time scale this waits about 3.3 real
        // seconds.
        yield return new WaitForSeconds(1f);
        GameManagerTest.instance.StartGameOver();
    }

    public void CollectHealthItem()
    {
        healthItem.AddItem();
    }

    public void IncreaseHealth()
    {
        healthbar.IncreaseHealth(1);
    }
    public void IncreaseHealth(int num)
    {
        healthbar.IncreaseHealth(num);
    }
}
