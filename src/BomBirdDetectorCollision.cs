/*
 * While the bomb bird is alive, casts a short ray from pointStartRay along rayDirection each frame
 * and reacts to the first tagged hit. A Player is hit and the bird explodes; a Kunai or a Skill
 * kills the bird through BomBirdHealth.
 */
using UnityEngine;

public class BomBirdDetectorCollision : MonoBehaviour {

	private Ray2D ray;
	private RaycastHit2D[] hits;
	public Vector2 rayDirection;
	public float rayLength;
	private float widthBound;
	private Vector2 rayOrigion;

	private BomBird bomBird;
	private BomBirdHealth bombirdHealth;

	public Transform pointStartRay;
	public string startRayDirection="right";


	// Use this for initialization
	void Start () {
		// The ray reaches a tenth of the collider's width, so a box 2 units wide gives a rayLength
		// of 0.2.
		widthBound = GetComponent<BoxCollider2D> ().bounds.size.x/10;
		rayLength = widthBound;
		rayOrigion = pointStartRay.position;

		bomBird = GetComponent<BomBird> ();
		bombirdHealth = GetComponent<BomBirdHealth> ();

	}

	// Update is called once per frame
	void Update () {
		if(!bombirdHealth.isDie) {
			// The origin is refreshed every frame because the bird keeps moving.
			rayOrigion = pointStartRay.position;

			hits = DetectedCollision();

			foreach (RaycastHit2D hit in hits) {
				if (hit.collider.tag == "Player") {
					// Marked dead and stopped before exploding, so later frames skip detection and
					// the player is hit once.
					bombirdHealth.isDie = true;
					bomBird.isExplosion = true;
					// The player is knocked "left" when the bird travels left, and "right"
					// otherwise.
					hit.collider.gameObject.GetComponent<Health> ().Dying (bomBird.direction=="left"?"left":"right");

					bomBird.ChangeToExplosionAnimation ();
					break;
				}else if(hit.collider.tag == "Kunai"){
					SoundManager.Instance.MakeBombSound();

					bombirdHealth.Dying("left");
					// The kunai is used up by the hit.
					Destroy(hit.collider.gameObject);
					break;
				}else if(hit.collider.tag == "Skill"){

					bombirdHealth.Dying("left");
					break;
				}
			}

			DrawRay ();
		}
	}

	public void DrawRay() {
		Debug.DrawRay(rayOrigion,rayDirection*rayLength, Color.red);
	}


	public RaycastHit2D[] DetectedCollision(Vector2 position, Vector2 direction) {
		return Physics2D.RaycastAll(position, direction, rayLength);
	}

	public RaycastHit2D[] DetectedCollision() {
		// The cast starts 0.2 units above pointStartRay.
		return Physics2D.RaycastAll(rayOrigion+new Vector2(0,0.2f), rayDirection, rayLength);
	}

	public void ChangeRayDirection() {
		rayDirection = -rayDirection;
	}
}
