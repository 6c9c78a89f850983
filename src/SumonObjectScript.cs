/*
 * Attached to summoned skill objects: any enemy entering the trigger dies by skill with a hit
 * sound and effect. The starting sprite is saved in Start and put back whenever the object is
 * disabled, so an object reactivated later starts from that sprite. FinishSkill ends the two-sided
 * skill on SkillTwoSide, and the remaining methods play sounds or toggle objects.
 */
using UnityEngine;

public class SumonObjectScript : MonoBehaviour
{
    private Sprite startSprite;
    public GameObject effect;
    
    public bool check;

    void Start()
    {
        startSprite = GetComponent<SpriteRenderer>().sprite;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
            SoundManager.Instance.MakeHit1Sound();
            SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
        }
    }

    void OnDisable()
    {
        // Restoring here covers deactivation by any path, not only Hide.
        GetComponent<SpriteRenderer>().sprite = startSprite;
    }

    public void Hide()
    {
        GetComponent<SpriteRenderer>().sprite = startSprite;
        gameObject.SetActive(false);
    }

    public void HideGroundEffect()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs SkillTwoSide's finish routine first, then clears its isActive flag.
    /// </summary>
    public void FinishSkill()
    {
        SkillTwoSide.Instance.FinishSkillAttack2Side();
        SkillTwoSide.Instance.isActive = false;
    }

    public void MakeSnakeSound()
    {
        // Plays the same sound as MakeMissSound.
        SoundManager.Instance.MakeMissSound();
    }
    public void MakeSkillSound()
    {
        SoundManager.Instance.MakeSkillSound();
    }
    public void MakeSealSound()
    {
        SoundManager.Instance.MakeRockleeSkillSound();
    }
    public void MakeKunaiSound()
    {
        SoundManager.Instance.MakeKunaiSound();
    }
    public void MakeWaterSound()
    {
        SoundManager.Instance.MakeWaterSound();
    }

    public void MakeFireSound()
    {
        SoundManager.Instance.MakeFireSound();
    }

    public void MakeLightningSound()
    {
        SoundManager.Instance.MakeChidoriSound();
    }
    public void MakeMissSound()
    {
        SoundManager.Instance.MakeMissSound();
    }
    
    public void InitEffect()
    {
        effect.SetActive(true);
    }

    public void MakeSound()
    {
        // Plays the fire sound only when check is set.
        if (check)
        {
            SoundManager.Instance.MakeFireSound();
        }
    }

    public void HideHand()
    {
        
    }
}
