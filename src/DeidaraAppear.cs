using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Classname must same with file
/// </summary>
public class DeidaraAppear: AbstractAction
{
    public GameObject bombBird;
    public Transform bombBirdPosition;
    private EnemyMove moveScript;
    private EnemyDetectorCollision detectorCollision;
    /// <summary>
    /// this method must have
    /// </summary>
    void Awake()
    {
        moveScript = GetComponent<EnemyMove>();
        detectorCollision = GetComponent<EnemyDetectorCollision>();
    }
    void Start ()
    {
        base.Start();
    }
    /// <summary>
     /// display deidara by skill attack
     /// </summary>
    public void Appear()
    {
        // Plays the attack animation only while alive; a dead enemy stays hidden.
        if (!GetComponent<AbstractEnemy>().isDie)
        {
            animator.Play ("SkillAttack");
        }
    }
    /// <summary>
     /// re-enable movement and collision detection after a short delay
     /// </summary>
    public IEnumerator RealAppear()
    {
        yield return new WaitForSeconds(.5f);
        if (!GetComponent<AbstractEnemy>().isDie)
        {
            moveScript.enabled = true;
            detectorCollision.enabled = true;
        }
        
    }
    /// <summary>
     /// instantiate bombbird and send side to bombbird throw
     /// </summary>
    public void InitBombBird()
    {
        // The bird takes its side from this enemy's current direction and its speed is set to 6
        // here, overriding its own value.
        var bomb = Instantiate(bombBird, bombBirdPosition.position, bombBirdPosition.rotation);
        bomb.SendMessage("SetSide",GetComponent<DirectionControl>().currentDirection);
        bomb.GetComponent<BombirdDeidaraThrow>().moveSpeed = 6f;
    }
    /// <summary>
    /// Destroys the whole object when it is already dead at this point.
    /// </summary>
    public void SetDieWhenRunning()
    {
        if (GetComponent<AbstractEnemy>().isDie)
        {
            Destroy(this.gameObject);
        }
    }
    public void ShowControlPanel()
    {
    }
     
}
