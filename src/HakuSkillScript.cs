/*
 * ShowMirror moves the mirror to mirrorPosition, activates it and plays the seal sound.
 * ChangeToAppear, once started as a coroutine, waits timeToAppear seconds and then plays
 * nameStateAppear. ShowMid and HideMid toggle mid.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HakuSkillScript : MonoBehaviour {
    public GameObject mirror;
    public Transform mirrorPosition;
    public GameObject mid;
    public Animator animator;
    public float timeToAppear;
    public string nameStateAppear;
    public void ShowMirror()
    {
        mirror.transform.position = mirrorPosition.position;
        mirror.SetActive(true);
        SoundManager.Instance.MakeSealSound();
    }
    public IEnumerator ChangeToAppear()
    {
        yield return new WaitForSeconds(timeToAppear);
        animator.Play(nameStateAppear);
    }
    public void ShowMid()
    {
        mid.SetActive(true);
    }
    public void HideMid()
    {
        mid.SetActive(false);
    }
}
