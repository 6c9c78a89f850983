/*
 * Once it is offscreen, removes a living enemy that has teleported and counts a spawner kill.
 */
using UnityEngine;

public class KabutoAutoDestroy : MonoBehaviour {
   void OnBecameInvisible() {
		if(!GetComponent<KabutoHealth>().isDie&& GetComponent<KabutoHealth>().isTeleport) {
			Spawner.instance.KillEnemy();
			Destroy(gameObject);
		}
	}  
}
