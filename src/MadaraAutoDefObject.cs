/*
 * Auto-defence timer: Hide plays the hide animation, clears canDef and starts a DELAY-second
 * cooldown. Update counts the cooldown down and sets canDef once it drops below zero, and Def
 * plays the defend animation.
 */
using UnityEngine;

public class MadaraAutoDefObject : MonoBehaviour 
{
	public float DELAY;
	public float currentDelay;

	public bool canDef;

	public string side;

	// Update is called once per frame
	void Update () {
		if(currentDelay > 0)
		{
			currentDelay -= Time.deltaTime;
			if(currentDelay < 0)
			{
				canDef = true;
			}			
		}

	}

	public void Def()
	{
		GetComponent<Animator>().Play("MadaraDef");
	}

	public void Hide()
	{
		canDef = false;
		currentDelay = DELAY;

		GetComponent<Animator>().Play("Hide");
	}
}
