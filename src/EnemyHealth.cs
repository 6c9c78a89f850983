/*
 * Handles an enemy's death through several variants that differ mainly in knockback and
 * bookkeeping order. Each variant first stops this component's coroutines and returns if the enemy
 * is already dead. The two Dying overloads take away one health point and, while health stays
 * above zero, start EnemyMove.PullBack instead of killing the enemy. A real death turns off
 * detection, may drop an item, credits score and a spawner kill, retags the object "Dissapear",
 * cancels pending attack returns, pushes the body and plays the action animation.
 * DisableComponentWhenDie then destroys the object two seconds later.
 */
using UnityEngine;
using System.Collections;

public class EnemyHealth : AbstractEnemy {
	/// <summary>
	/// The number of hits needed to kill. Only the two Dying overloads take health away; the skill
	/// and kick variants kill at once.
	/// </summary>
	public int health=1;

	public DirectionControl directionControl;
	public EnemyAttack attackController;
	public DropItem dropItemScript;
	public EnemyDetectorCollision detectorCollision;
	protected EnemyMove enemyMove;

	protected void Awake () {
		rig2D = GetComponent<Rigidbody2D> ();
		attackController = GetComponent<EnemyAttack> ();
		directionControl = GetComponent<DirectionControl> ();
		dropItemScript = GetComponent<DropItem> ();
		detectorCollision = GetComponent<EnemyDetectorCollision> ();
		enemyMove = GetComponent<EnemyMove> ();
	}

    public void Start()
    {
        base.Start();
    }

    public virtual void Dying(string direction, float xForce, float yForce)
    {
		// StopAllCoroutines comes before the isDie check. It also cancels a PullBack in progress,
		// because PullBack was started on this component, and a repeat hit restarts it below.
		StopAllCoroutines ();

        if (isDie)
        {
            return;
        }

		// Example: with health 2, the first hit leaves 1 and only pushes the enemy back, while the
		// second hit reaches 0 and kills it.
		health--;
		if(health>0) {
			StartCoroutine (enemyMove.PullBack ());
			return;
		}

        // Turning off the detector stops its Update, so this enemy starts no new attack.
        detectorCollision.enabled = false;

        if (dropItemScript != null)
        {
            dropItemScript.GenItem();
        }

        gameObject.tag = "Dissapear";

        isDie = true;

        GameManagerTest.instance.IncreaseScore();
        Spawner.instance.KillEnemy();

        attackController.CancelAutoReturn();




     

        directionControl.changeDirection(direction);

        if (direction.Equals("right"))
        {
            // xForce points toward +x for "right" and is mirrored for any other direction, while
            // yForce is applied as given.
            rig2D.AddForce(new Vector2(xForce, yForce));

        }
        else
        {
            rig2D.AddForce(new Vector2(-xForce, yForce));

        }

        ChangeToAction();

      

        DisableComponentWhenDie();
    }

    public virtual void Dying(string direction)
    {
		StopAllCoroutines ();

        if (isDie)
        {
            return;
        }

		health--;
		if(health>0) {
			StartCoroutine (enemyMove.PullBack ());
			return;
		}

        // This overload sets isDie before the item drop and scoring, whereas the skill and kick
        // variants set it near the end.
        isDie = true;

        detectorCollision.enabled = false;
                

        if (dropItemScript != null)
        {
            dropItemScript.GenItem();
        }

        Spawner.instance.KillEnemy();
        GameManagerTest.instance.IncreaseScore();

        gameObject.tag = "Dissapear";

        attackController.CancelAutoReturn();




       

        directionControl.changeDirection(direction);


        if (direction.Equals("right"))
        {
            // Fixed knockback of 220 sideways toward the given direction and 300 upward.
            rig2D.AddForce(new Vector2(220, 300));

        }
        else
        {
            rig2D.AddForce(new Vector2(-220, 300));

        }

        ChangeToAction();

        

        DisableComponentWhenDie();
    }

    public virtual void DyingByRockleeSkick(string direction)
    {
		StopAllCoroutines ();

        if (isDie)
        {
            return;
        }

        
        detectorCollision.enabled = false;

        if (dropItemScript != null)
        {
            dropItemScript.GenItem();
        }
        else
        {
            Debug.Log("chua kip load ");
        }

        Spawner.instance.KillEnemy();
        GameManagerTest.instance.IncreaseScore();

        gameObject.tag = "Dissapear";

        GetComponent<EnemyMove>().enabled = false;

        attackController.CancelAutoReturn();




       

        directionControl.changeDirection(direction);

        // The kick launches the body almost straight up, with an upward force of 800.
        if (direction.Equals("right"))
        {
            rig2D.AddForce(new Vector2(0, 800));

        }
        else
        {
            rig2D.AddForce(new Vector2(8, 800));

        }

        ChangeToAction();

        isDie = true;

        DisableComponentWhenDie();
    }

    public virtual void DyingBySkill(string direction)
    {
        StopAllCoroutines();
        
        if (isDie)
        {
            return;
        }

     
     

        detectorCollision.enabled = false;

        if (dropItemScript != null)
        {
            dropItemScript.GenItem();
        }
        else
        {
            Debug.Log("chua kip load ");
        }

        Spawner.instance.KillEnemy();
        GameManagerTest.instance.IncreaseScore();

        gameObject.tag = "Dissapear";

        GetComponent<EnemyMove>().enabled = false;

        attackController.CancelAutoReturn();




      

        directionControl.changeDirection(direction);

        if (direction.Equals("right"))
        {
            rig2D.AddForce(new Vector2(220, 300));

        }
        else
        {
            rig2D.AddForce(new Vector2(-220, 300));

        }

        ChangeToAction();

        isDie = true;

        DisableComponentWhenDie();
    }

    public override void DyingBySkill()
    {

        StopAllCoroutines();

        if (isDie)
        {
            return;
        }

     

        detectorCollision.enabled = false;

        if (dropItemScript != null)
        {
            dropItemScript.GenItem();
        }
        

        gameObject.tag = "Dissapear";


        GameManagerTest.instance.IncreaseScore();
        Spawner.instance.KillEnemy();


        GetComponent<EnemyMove>().enabled = false;

        attackController.CancelAutoReturn();



        // With no direction argument, the push follows the current facing: 300 sideways and 300
        // up.
        if (directionControl.currentDirection.Equals("right"))
        {
            rig2D.AddForce(new Vector2(300, 300));

        }
        else
        {
            rig2D.AddForce(new Vector2(-300, 300));

        }



        ChangeToAction();

        isDie = true;

        DisableComponentWhenDie();
    }

    public virtual void DyingBySkill(string direction, float xForce, float yForce)
    {
        StopAllCoroutines();

        if (isDie)
        {
            return;
        }

     
        

        detectorCollision.enabled = false;

        if (dropItemScript != null)
        {
            dropItemScript.GenItem();
        }

        gameObject.tag = "Dissapear";
        GetComponent<EnemyMove>().enabled = false;

        GameManagerTest.instance.IncreaseScore();
        Spawner.instance.KillEnemy();


        attackController.CancelAutoReturn();



      

        directionControl.changeDirection(direction);

        if (direction.Equals("right"))
        {
            rig2D.AddForce(new Vector2(xForce, yForce));

        }
        else
        {
            rig2D.AddForce(new Vector2(-xForce, yForce));

        }
        ChangeToAction();

        isDie = true;
        DisableComponentWhenDie();

       
    }

    /// <summary>
    /// A melee hit knocks the enemy toward the way it faces.
    /// </summary>
    public override void Dying()
    {
        // This goes through the Dying overload that takes away health, so an enemy that needs
        // several hits is pushed back rather than killed.
        Dying(directionControl.currentDirection);
    }

    public override void Stun()
    {
        attackController.Stun();
    }

	public void Remove() {
		Destroy (gameObject);
	}

	/// <summary>
	/// Run as a coroutine, it destroys the object after the given number of seconds, unless
	/// StopAllCoroutines in a Dying call cancels it first.
	/// </summary>
	public IEnumerator RemoveAfterTime(float time) {
		yield return new WaitForSeconds (time);
		Destroy (gameObject);
	}
    

    /// <summary>
    /// Turns off the attack, movement and detector components, then schedules the object's
    /// destruction two seconds later.
    /// </summary>
    public void DisableComponentWhenDie()
    {
        GetComponent<EnemyAttack>().enabled = false;
        GetComponent<EnemyMove>().enabled = false;
        GetComponent<EnemyDetectorCollision>().enabled = false;
        Destroy(gameObject, 2);
    }
}
