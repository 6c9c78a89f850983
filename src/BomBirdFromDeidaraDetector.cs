/*
 * Runs the same ray check as the plain bomb bird detector, but for BombirdDeidaraThrow and
 * BombBirdOfDeidara. Touching the Player stops the bird by setting its speed to zero, plays the
 * bomb sound and explodes the bird. A Kunai or Skill hit kills the bird instead.
 */
using UnityEngine;

public class BomBirdFromDeidaraDetector : MonoBehaviour {

	private Ray2D ray;
	private RaycastHit2D[] hits;
	public Vector2 rayDirection;
	public float rayLength;
	private float widthBound;
	private Vector2 rayOrigion;

	private BombirdDeidaraThrow bomBird;
	private BombBirdOfDeidara bombirdHealth;

	public Transform pointStartRay;
	public string startRayDirection="right";


	// Use this for initialization
	void Start () {
		// rayLength is a tenth of the collider width and is measured once, at Start.
		widthBound = GetComponent<BoxCollider2D> ().bounds.size.x/10;
		rayLength = widthBound;
		rayOrigion = pointStartRay.position;

		bomBird = GetComponent<BombirdDeidaraThrow> ();
		bombirdHealth = GetComponent<BombBirdOfDeidara> ();

	}

	// Update is called once per frame
	void Update () {
		if(!bombirdHealth.isDie) {
			rayOrigion = pointStartRay.position;

			hits = DetectedCollision();

			foreach (RaycastHit2D hit in hits) {
				if (hit.collider.tag == "Player") {
					// isDie is set first so later frames skip detection, which means the player is
					// hit only once.
					bombirdHealth.isDie = true;
					// The speed is set to zero instead of setting isExplosion, so the Update
					// movement still runs but moves the bird by nothing.
					GetComponent<BombirdDeidaraThrow>().moveSpeed=0;

					SoundManager.Instance.MakeBombSound();
					hit.collider.gameObject.GetComponent<Health> ().Dying (bomBird.direction=="left"?"left":"right");

					bomBird.ChangeToExplosionAnimation ();
					break;
				}else if(hit.collider.tag == "Kunai"){
					SoundManager.Instance.MakeBombSound();

					bombirdHealth.Dying("left");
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
		return Physics2D.RaycastAll(rayOrigion+new Vector2(0,0.2f), rayDirection, rayLength);
	}

	public void ChangeRayDirection() {
		rayDirection = -rayDirection;
	}
}
