/*
 * Kills any object tagged Enemy that enters its trigger, with a random effect and hit sound. Each
 * time it is enabled it waits four seconds, then plays the AmaterasuEnd animation state. Hide
 * deactivates it and re-enables skill button 1 through Skill1.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class AmaterasuFire : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
            SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
            SoundManager.Instance.MakeRandomHitSound();
        }
    }
    private IEnumerator DestroyAfterTime(float time)
    {
        yield return new WaitForSeconds(time);
        // This only starts the end animation, and the object stays active until Hide is called.
        GetComponent<Animator>().Play("AmaterasuEnd");
    }
    public void Hide()
    {
        gameObject.SetActive(false);
        Skill1.Instance.ActiveSkillButton1();
    }
    private void OnEnable()
    {
        StartCoroutine(DestroyAfterTime(4f));
    }
    private void OnDisable()
    {
    }
}
