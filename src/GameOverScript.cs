/*
 * Freezes an enemy once the game reaches GameOver or Continue. Each frame it checks the shared
 * GameManager state, then disables this object's AbstractEnemy and Animator and turns off the
 * global Spawner.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour {
    Animator animator;
	// Use this for initialization
	void Start () {
        animator = GetComponent<Animator>();
    }
	// Update is called once per frame
	void Update () {
        if (GameManager.Instance().gameState == GameState.GameOver || GameManager.Instance().gameState==GameState.Continue)
        {
            gameObject.GetComponent<AbstractEnemy>().enabled = false;
            animator.enabled = false;
            if (Spawner.instance.enabled)
            {
                Spawner.instance.enabled = false;
            }
        }
	}
}
