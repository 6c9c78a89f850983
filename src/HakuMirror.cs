/*
 * Once ChangeToSpawning is called, plays the loop animation and spawns a projectile every
 * coolDownSpawn seconds, taking entries from both arrays in turn. After skillTime seconds a
 * coroutine stops spawning and plays the end animation. currentIndex cycles from 0 to maxIndex, so
 * both arrays need at least maxIndex + 1 entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HakuMirror : MonoBehaviour {
    public float skillTime;
    public GameObject[] spawnObjects;
    public Transform[] spawnPoints;
    public float currentTime, coolDownSpawn;
    public bool isSpawming = false;
    public int currentIndex;
    public int maxIndex;
    public string loopName, endName;
    Animator animator;
    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
        if (isSpawming)
        {
            // The timer resets only after a spawn. For example, with coolDownSpawn 0.3 a spawn
            // happens on the first frame at or past 0.3 seconds.
            currentTime += Time.deltaTime;
            if (currentTime >= coolDownSpawn)
            {
                SpawnObject();
                currentTime = 0;
            }
        }
	}
    public void ChangeToSpawning()
    {
        animator.Play(loopName);
        isSpawming = true;
        StartCoroutine(FinishSpawn());
    }
    public IEnumerator FinishSpawn()
    {
        yield return new WaitForSeconds(skillTime);
        isSpawming = false;
        animator.Play(endName);
    }
    public void SpawnObject()
    {
        SoundManager.Instance.MakeMissSound();
        Instantiate(spawnObjects[currentIndex], 
            spawnPoints[currentIndex].position, spawnPoints[currentIndex].rotation);
        currentIndex++;
        // maxIndex is inclusive, so with maxIndex 2 the order runs 0, 1, 2, 0.
        if (currentIndex > maxIndex)
        {
            currentIndex = 0;
        }
    }
    public void MakeFlySound()
    {
        SoundManager.Instance.MakeMissSound();
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
