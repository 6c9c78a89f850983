/*
 * Trigger box that kills each object tagged Enemy it touches, playing the kunai sound and a random
 * effect on it.
 */
using UnityEngine;

public class HidanSwordBox : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            SoundManager.Instance.MakeKunaiSound();
            other.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
            SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
        }
    }
}
