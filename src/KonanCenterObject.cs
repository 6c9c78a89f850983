/*
 * Skill object that plays its loop animation through ChangeToSpawning and lets taps turn it for
 * skillTime seconds, after which FinishSpawn plays the end animation. While spawning, Update takes
 * a mouse press above the bottom fifth of the screen, outside pause, and turns the object 180
 * degrees for a press on either half. SpawnObject(i) creates spawnObjects[i] at spawnPoints[i], so
 * both arrays must line up and i must be within range.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KonanCenterObject : MonoBehaviour
{
    public float skillTime;
    public GameObject[] spawnObjects;
    public Transform[] spawnPoints;
    public bool isSpawming;
    public string loopName;
    public string endName;

    Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        if (isSpawming && Input.GetMouseButtonDown(0))
        {
            // Example: on a 1080-pixel-high screen, Screen.height / 5 is 216 with integer
            // division, so presses at y 216 or lower are ignored.
            if (Input.mousePosition.y > Screen.height / 5 && GameManager.Instance().gameState != GameState.Paused)
            {
                if (Input.mousePosition.x > Screen.width / 2)
                {
                    changeDirection("right");
                }
                // A press exactly on the midline matches neither check.
                if (Input.mousePosition.x < Screen.width / 2)
                {
                    changeDirection("left");
                }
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

    public void SpawnObject(int i)
    {
        SoundManager.Instance.MakeMissSound();
        Instantiate(spawnObjects[i], spawnPoints[i].position, spawnPoints[i].rotation);
    }

    public void MakeFlySound()
    {
        SoundManager.Instance.MakeMissSound();
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public  void changeDirection(string direction)
    {
        // Rotate adds to the current angle, so repeated taps on the same side keep flipping it
        // back and forth.
        if(direction == "right")
        {
           transform.Rotate(0, 180, 0);
        }
        else if(direction =="left")
        {
           transform.Rotate(0, -180, 0);
        }
    }
}
