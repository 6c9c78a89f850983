/*
 * A Skill1 that adds methods to activate the fireBall object with a fire sound and to play a
 * second sound.
 */
using UnityEngine;

public class FireSkill : Skill1 {

    public GameObject fireBall;

    public void InitFireBall()
    {
        fireBall.SetActive(true);
        SoundManager.Instance.MakeFireSound();
    }

    public void MakeKatumSound()
    {
        SoundManager.Instance.MakeKatunSound();
    }
}
