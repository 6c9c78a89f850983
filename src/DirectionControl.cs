/*
 * Turns an object by rotating it 180 degrees about y and records the facing in currentDirection;
 * for the Player it also flips the shared ray. When facing right and touching a BoxPointLeft the
 * object jumps to BoxPointRight's position, and the mirror case works the same way.
 */
using UnityEngine;

public class DirectionControl : MonoBehaviour {

    public string currentDirection;

    void Start ()
    {
    }
	
    public void changeDirection(string direction)
    {
        // Rotate is relative, so this guard keeps a repeated request for the same side from
        // turning the object back.
        if (currentDirection != direction)
        {
            // detected collsion player only, because when flip the skildked hit the enemy 
            if (gameObject.tag == "Player")
            {
                DetectorCollision.ChangeRayDirection();
            }
            if (direction == "right")
            {
                transform.Rotate(0f, 180f, 0f);
                currentDirection = "right";
            }
            else if (direction == "left")
            {
                transform.Rotate(0f, -180f, 0f);
                currentDirection = "left";
            }
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (currentDirection == "right" && other.tag == "BoxPointLeft")
        {
            gameObject.transform.position = BoxPointRight.instance.gameObject.transform.position;
        }
        if (currentDirection == "left" && other.tag == "BoxPointRight")
        {
            gameObject.transform.position = BoxPointLeft.instance.gameObject.transform.position;
        }
    }
}
