/*
 * Skill object that kills each enemy it touches: OnTriggerEnter2D plays a hit sound, turns off the
 * enemy's EnemyMove if it has one, calls DyingBySkill and plays a hit effect. EnableMove sets the
 * inherited moveSpeed to 3.5, and Remove or DeActive end it by destroying or deactivating the
 * object.
 */
using UnityEngine;

public class BombBeastObject : ItemScript 
{
	// Use this for initialization
	void Start () {
		
	}

	public void EnableMove()
	{
		moveSpeed = 3.5f;
	}

	void OnTriggerEnter2D (Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            SoundManager.Instance.MakeRandomHitSound();
            
            EnemyMove enemyMove = other.gameObject.GetComponent<EnemyMove>();
            if(enemyMove != null) enemyMove.enabled = false;

            other.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
            SpecialEffectsHelper.Instance.KunaiHitEffect(other.gameObject.transform.position, other.gameObject.transform.rotation);
        }
    }

    public void Remove()
    {
        Destroy(this.gameObject);
    }

    public void DeActive()
    {
        this.gameObject.SetActive(false);
    }
}
