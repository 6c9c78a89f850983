/*
 * Moves a thrown bomb bird along x at moveSpeed until it explodes, and keeps it at y = 0. SetSide
 * sets the direction and aims the BomBirdFromDeidaraDetector ray, while SetDirection changes only
 * the travel direction.
 */
using UnityEngine;

public class BombirdDeidaraThrow : ItemScript {

	public bool isExplosion;
	public BomBirdFromDeidaraDetector detector;



	// Use this for initialization
	void Start () {
		detector = GetComponent<BomBirdFromDeidaraDetector> ();

	}

	// Update is called once per frame
	void Update () {
		transform.position = new Vector2 (transform.position.x, 0);

		if(!isExplosion) {
			// A "right" side travels toward negative x, and SetSide aims its ray at (-1, 0). Any
			// other value travels toward positive x.
			if(direction.Equals("right")) {
				transform.position = new Vector3 (transform.position.x - moveSpeed*Time.deltaTime,transform.position.y,transform.position.z);

			}else {
				transform.position = new Vector3 (transform.position.x + moveSpeed*Time.deltaTime,transform.position.y,transform.position.z);
			}
		}

	}

	public void SetSide(string side) {
		direction = side;

		// The detector is fetched here as well, so SetSide works even if it runs before Start.
		if(detector == null) {
			detector = GetComponent<BomBirdFromDeidaraDetector>();
		}

		if(direction.Equals("right")) {
			detector.rayDirection = new Vector2 (-1, 0);
		}else {
			detector.rayDirection = new Vector2 (1, 0);
		}
	}

	public void ChangeToExplosionAnimation() {
		gameObject.GetComponent<Animator> ().Play ("Explosion");
	}

	public void Remove() {
		Destroy (gameObject);
	}

	public void SetSpeed(float speed) {
		moveSpeed = speed;
	}

	public void SetDirection(string direction) {
		this.direction = direction;
	}

	public void IncreaseSpeed(float time) {
		moveSpeed = 5;
	}
}
