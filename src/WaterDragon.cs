/*
 * A skill item whose trigger kills any Enemy-tagged collider while isActive, with a random hit
 * sound and effect. Remove destroys it, while DeActive only hides it.
 */
using UnityEngine;

public class WaterDragon : ItemScript
{
    public bool isActive = true;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy" && isActive)
        {
            SoundManager.Instance.MakeRandomHitSound();
            other.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
            SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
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
