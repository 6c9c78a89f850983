/*
 * Paper projectile that moves in local space by moveSpeedX and moveSpeedY per second. It kills the
 * first enemy it enters, adds a random effect and destroys itself, and it is also destroyed once
 * no camera renders it.
 */
using UnityEngine;

public class KonanPaper : MonoBehaviour
{
    public float moveSpeedX;
    public float moveSpeedY;

    // Update is called once per frame
    void Update()
    {
      // Translate uses local axes by default, so a rotated paper travels along its own rotation.
      transform.Translate (new Vector2(moveSpeedX * Time.deltaTime , moveSpeedY * Time.deltaTime));
    }

    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            SoundManager.Instance.MakeRandomHitSound();
            EnemyMove enemyMove = other.gameObject.GetComponent<EnemyMove>();
            if(enemyMove != null) enemyMove.enabled = false;
            other.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
            SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
            Destroy(this.gameObject);
        }
    }

    void OnBecameInvisible()
    {
        Destroy(this.gameObject);
    }
}
