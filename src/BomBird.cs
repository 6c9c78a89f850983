/*
 * Moves a bomb bird along x at moveSpeed until it explodes, and pins it to y = 0 every frame.
 * SetSide sets both the travel direction and the matching ray direction on its
 * BomBirdDetectorCollision.
 */
using UnityEngine;

public class BomBird : ItemScript {

	public bool isExplosion;
	public BomBirdDetectorCollision detector;


	// Use this for initialization
	void Start () {
		detector = GetComponent<BomBirdDetectorCollision> ();
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector2 (transform.position.x, 0);

		// Once isExplosion is set, either by the detector or by BomBirdHealth, the bird stays in
		// place while the explosion plays.
		if(!isExplosion) {
			if(direction.Equals("right")) {
				transform.position = new Vector3 (transform.position.x - moveSpeed*Time.deltaTime,transform.position.y,transform.position.z);

			}else {
				transform.position = new Vector3 (transform.position.x + moveSpeed*Time.deltaTime,transform.position.y,transform.position.z);
			}
		}

	}

	public void SetSide(string side) {
		direction = side;

		// The detector is fetched here if it is still null, so SetSide also works when it is
		// called before Start has cached it.
		if(detector == null) {
			detector = GetComponent<BomBirdDetectorCollision>();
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

	public void IncreaseSpeed(float time) {
		moveSpeed = 5;
	}
}
