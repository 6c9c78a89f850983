/*
 * Health for the bomb bird. Every death path leads into Dying, which runs only once. It stops the
 * bird, retags it "Dissapear", plays its action animation, and credits score and a spawner kill.
 */
using UnityEngine;

public class BomBirdHealth : EnemyHealth {
	// Use this for initialization
	public void Start () {
		animator = GetComponent<Animator> ();
	}

	public override void Dying(string direction) {
		if(isDie) {
			return;
		}
		GetComponent<BomBird> ().isExplosion = true;
		gameObject.tag="Dissapear";

		ChangeToAction ();
		isDie = true;

		GameManagerTest.instance.IncreaseScore ();
		Spawner.instance.KillEnemy ();
    }

	public override void DyingBySkill(string direction) {
		Dying (direction);
	}
		
	public override void DyingBySkill(string direction,float xForce,float yForce) {
		Dying (direction);
	}

	public override void DyingBySkill() {
		Dying ("left");
	}

	/// <summary>
	/// Leaving the camera view also counts as a death, and it scores the kill.
	/// </summary>
	void OnBecameInvisible() {
		Dying ("right");
	}

	public override void DyingByRockleeSkick(string direction) {
		Dying ("right");
	}
}
