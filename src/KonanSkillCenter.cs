/*
 * Helpers for a skill: ChangeToEndSkill waits timeSkill seconds and then plays endState,
 * SetBattuKonan and SetNormalKonan turn the player's canGetHit off and on through Health.Instance,
 * and the score object can be hidden or shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KonanSkillCenter : MonoBehaviour
{
    public float timeSkill;
    public string endState;
    public GameObject scoreTxt;

    /// <summary>
    /// Waits only when run with StartCoroutine; a plain call only creates the iterator.
    /// </summary>
    public IEnumerator ChangeToEndSkill()
    {
        yield return new WaitForSeconds(timeSkill);
        this.GetComponent<Animator>().Play(endState);
    }

    public void SetNormalKonan()
    {
        Health.Instance.canGetHit = true;
    }
     public void SetBattuKonan()
    {
        Health.Instance.canGetHit = false;
    }

    public void HideScore()
    {
        scoreTxt.SetActive(false);
    }

    public void ShowScore()
    {
        scoreTxt.SetActive(true);
    }

    public void MakeStartJutsuSound()
    {
         SoundManager.Instance.MakeSealSound();
    }
}
