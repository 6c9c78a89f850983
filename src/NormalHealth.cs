/*
 * A variant of the player health logic whose bar group is hidden at Start and shown 0.5 seconds
 * later. Hits take one point and grant a flickering invulnerable window while points remain. At
 * zero the object swaps its two box colliders, is knocked back, plays its death state and is
 * marked dead. Pressing Z flags a skill in use, marks the object dead and plays WaterExplosion.
 * GameOver waits 1.3 seconds and calls the game-over screen, then 0.2 seconds later asks the ad
 * manager, if one exists, whether to show a full banner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NormalHealth : AbstractAction
{
    public bool isDie;
    public bool canGetHit = true;

    public DirectionControl directionControl;
    public AttackScript attackController;

    // invisble time after get a damge
    public float invisibleTime;
    public float INVISiBLE_COOLDOWN = 1.5f;

    public FlickerEffect flickerEffect;
    /// <summary>
    /// Not assigned in Start, so it keeps its serialized value.
    /// </summary>
    public HealthBarScript healthbar;
    public GameObject healthBarGroup;
    public static NormalHealth Instance;
    public Item healthItem;

    private void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        base.Start();

        healthItem = GetComponent<HealthItem>();
        healthBarGroup.SetActive(false);
        attackController = GetComponent<AttackScript>();
        directionControl = GetComponent<DirectionControl>();
        flickerEffect = GetComponent<FlickerEffect>();
        StartCoroutine(ShowHealthBar());
    }

    // Update is called once per frame
    void Update()
    {
        // Same countdown as in Health: hits are accepted again on the first frame the timer goes
        // negative.
        if (invisibleTime >= 0)
        {
            invisibleTime -= Time.deltaTime;
            if (invisibleTime < 0)
            {
                canGetHit = true;
            }
        }
        if(Input.GetKeyDown(KeyCode.Z))
        {
            ControllerUseSkill.Instance.isUsingOneSkill = true;
            // With isDie set, every later Dying call returns at once.
            isDie = true;
            animator.Play("WaterExplosion");
        }
    }

    // uptodate this function handel when be hitted
    public virtual void Dying(string direction, float xForce, float yForce)
    {
        // if have died 
        if (isDie)
        {
            return;
        }
        // if can get hitted by Enemy's interval bettween two damge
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
            // Relies on component order: the second BoxCollider2D takes over and the first is
            // turned off.
            GetComponents<BoxCollider2D>()[1].enabled = true;
            GetComponents<BoxCollider2D>()[0].enabled = false;
            directionControl.changeDirection(direction);
            if (direction == "right")
            {
                // Direction right with xForce 300 and yForce 150 gives (-300, 150), pushing away
                // from the side faced.
                rig2D.AddForce(new Vector2(-xForce, yForce));
            }
            else rig2D.AddForce(new Vector2(xForce, yForce));

            ChangeToAction();
            isDie = true;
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
        // if can get hitted by Enemy's interval bettween two damge
        if (!canGetHit)
        {
            return;
        }

        // Like the overload above but with a fixed force of 200 sideways and 100 up.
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
            GetComponents<BoxCollider2D>()[1].enabled = true;
            GetComponents<BoxCollider2D>()[0].enabled = false;
            directionControl.changeDirection(direction);
            if (direction == "right")
            {
                rig2D.AddForce(new Vector2(-200f, 100f));
            }
            else rig2D.AddForce(new Vector2(200f, 100f));

            ChangeToAction();
            isDie = true;
        }
        // gen effect hitted
        SpecialEffectsHelper.Instance.HitEffect2(transform.position, transform.rotation);
        SoundManager.Instance.MakeRandomHitSound();
    }

    public IEnumerator GameOver()
    {
        yield return new WaitForSeconds(1.3f);
        GameManagerTest.instance.GameOver();
        
        yield return new WaitForSeconds(0.2f);
        // Skipped when no ad manager instance exists.
        if (AdmobManager.Instance != null)
        {
            AdmobManager.Instance.CheckTimeToShowFullBanner();
        }
    }

    public IEnumerator ShowHealthBar()
    {
        yield return new WaitForSeconds(0.5f);
        healthBarGroup.SetActive(true);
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
