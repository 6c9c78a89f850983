/*
 * Base for player and enemy scripts: Start caches the Animator and Rigidbody2D, ChangeToAction
 * plays the state named in nameState, and IsDie reads Health on the Player-tagged object,
 * otherwise AbstractEnemy.
 */
using UnityEngine;

public class AbstractAction : MonoBehaviour {

    [HideInInspector]
    public Animator animator;
    public string nameState;

    [HideInInspector]
    public Rigidbody2D rig2D;

    public void Start()
    {
        animator = GetComponent<Animator>();
        rig2D = GetComponent<Rigidbody2D>();
    }
    public void ChangeToAction()
    {
        animator.Play(nameState);
    }
    public bool IsDie()
    {
        if (gameObject.tag == "Player")
        {
            return GetComponent<Health>().isDie;
            
        }
        return GetComponent<AbstractEnemy>().isDie;
    }
}
