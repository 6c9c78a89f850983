/*
 * Base enemy component that caches its Rigidbody2D, Animator and DetectorCollision in Awake and
 * offers overridable death hooks. RealDie reports the kill to the spawner, and Remove destroys the
 * object after time_remove seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AbstractEnemyScript : MonoBehaviour {

	protected Rigidbody2D rig2D;
	protected Animator animator;
	protected RaycastHit2D[] hits;
	protected DetectorCollision detector;
	/// <summary>
	/// Delay in seconds that Remove waits before destroying the object.
	/// </summary>
	public float time_remove=1f;

	protected void Awake () {
		rig2D = GetComponent<Rigidbody2D> ();
		animator=GetComponent<Animator>();
		detector = GetComponent<DetectorCollision> ();
	}

	public virtual void Die(float xForce,float yForce) {
        SpecialEffectsHelper.Instance.GenRandomEffect(gameObject);
	}

	public virtual void Die() {

	}

	public virtual void DieBySkill() {

	}

	public void RealDie() {
		Spawner.instance.KillEnemy ();
	}

	public virtual void Remove() {
		Destroy (gameObject,time_remove);
	}

	public void MulSpeed(float ratio) {
	}
		 
}
