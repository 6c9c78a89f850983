/*
 * Susano attack object: Awake saves its starting sprite, and any enemy entering its trigger dies
 * by skill with a hit sound and a random effect. Hide deactivates the object, makes it
 * transparent, ends Skill1's attack unless the player is dead and restores the saved sprite.
 */
using UnityEngine;

public class SusanoScript : MonoBehaviour {

	public static SusanoScript Instance;
	public float timeBeforeAttack = 0.0f;
	public Sprite sprite;
	private void Awake() 
	{
		sprite = this.GetComponent<SpriteRenderer>().sprite;
	}

	public void MakeSound()
	{
		SoundManager.Instance.MakeKunaiSound();
	}

	public void Hide()
	{
		this.gameObject.SetActive(false);
		this.GetComponent<SpriteRenderer>().color =   new Color(255f,255f,255f,0f);
		if(!Health.Instance.isDie)
		{
			Skill1.Instance.FinishSkillAttack1();
			
		}
		this.GetComponent<SpriteRenderer>().sprite = sprite;
	}

	void OnTriggerEnter2D (Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
			SoundManager.Instance.MakeHit1Sound();
			SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
        }
    }
}
