/*
 * Removes an enemy that is still alive once no camera renders it, and counts it as a spawner kill.
 */
using UnityEngine;

public class AutoDestroyScript : MonoBehaviour {
	void OnBecameInvisible() {
		if(!GetComponent<AbstractEnemy>().isDie) {
			Spawner.instance.KillEnemy();
			Destroy(gameObject);
		}
	}
}
