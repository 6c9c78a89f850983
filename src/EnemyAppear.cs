/*
 * Appear turns on an enemy's movement and ray detection, but only if it has not died.
 * SetDieWhenRunning destroys the object if the enemy is dead.
 */
using UnityEngine;

public class EnemyAppear : AbstractAction {
	
	private EnemyMove moveScript;
	private EnemyDetectorCollision detectorCollision;

	void Awake () {
		moveScript = GetComponent<EnemyMove> ();
		detectorCollision = GetComponent<EnemyDetectorCollision> ();
	}

	void Start () {
		base.Start ();
	}

	public void Appear() {
		if (!GetComponent<AbstractEnemy> ().isDie) {
			moveScript.enabled = true;
			detectorCollision.enabled = true;
		}
	}
	public void SetDieWhenRunning() {
		if(GetComponent<AbstractEnemy>().isDie) {
			Destroy (gameObject);
		}
	}
}
