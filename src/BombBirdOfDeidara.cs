/*
 * Health for the bird thrown by BombirdDeidaraThrow. Every death path leads into Dying, which runs
 * only once, halts the bird and plays its action animation. Unlike BomBirdHealth, it adds no score
 * and reports no spawner kill.
 */
using UnityEngine;

public class BombBirdOfDeidara : EnemyHealth {
	// Use this for initialization
	public void Start () {
		animator = GetComponent<Animator> ();
	}

	public override void Dying(string direction) {
		if(isDie) {
			return;
		}
		GetComponent<BombirdDeidaraThrow> ().isExplosion = true;
		gameObject.tag="Dissapear";

		ChangeToAction ();
		isDie = true;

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

	public override void DyingByRockleeSkick(string direction) {
		Dying ("right");
	}

	void OnBecameInvisible() {
		Dying ("right");
	}
}
