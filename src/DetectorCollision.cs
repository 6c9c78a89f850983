/*
 * Keeps one ray in static fields shared by the whole scene. Start seeds its direction, half-width
 * and origin from this object. AttackScript moves the origin and stretches the length before each
 * cast, and DirectionControl flips the direction when the player turns. The static casts use these
 * values, while the instance overloads take an explicit length.
 */
using UnityEngine;

public class DetectorCollision : MonoBehaviour
{
    private Ray2D ray;
    private RaycastHit2D[] hits;
    public string startDirection = "right";

    public static Vector2 rayDirection;
    public static float rayLength;
    public static float widthBound;
    public static Vector2 rayOrigion;

    public static DetectorCollision Instance;

    public AttackScript attackScript;

    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        if (startDirection == "right")
        {
            rayDirection = Vector2.right;
        }
        else rayDirection = -Vector2.right;
        attackScript = GetComponent<AttackScript>();
        // Half the collider width, so a ray from the centre of the collider just reaches its edge.
        widthBound = GetComponent<BoxCollider2D>().bounds.size.x / 2;
        rayLength = widthBound;
        rayOrigion = (Vector2) transform.position;
    }

    void Update()
    {
        DrawRay();
        
    }

    public static void DrawRay()
    {
        Debug.DrawRay(rayOrigion, rayDirection * rayLength, Color.red);
    }

    public static void DrawRay(Vector2 rayPosition, Vector2 rayDirection)
    {
        Debug.DrawRay(rayPosition, rayDirection * rayLength, Color.red);
    }

    public void DrawRay(Vector2 rayPosition, Vector2 rayDirection, float length)
    {
        Debug.DrawRay(rayPosition, rayDirection * length, Color.red);
    }

    public static RaycastHit2D[] DetectedCollision(Vector2 position, Vector2 direction)
    {
        return Physics2D.RaycastAll(position, direction, rayLength);
    }

    public RaycastHit2D[] DetectedCollision(Vector2 position, Vector2 direction, float length)
    {
        return Physics2D.RaycastAll(position, direction, length);
    }

    public static RaycastHit2D[] DetectedCollision()
    {
        return Physics2D.RaycastAll(rayOrigion, rayDirection, rayLength);
    }

    public static void ChangeRayDirection()
    {
        // Negation toggles between right and left, so it must run exactly once per change of
        // facing to stay in step with the player.
        rayDirection = - rayDirection;
    }
}
