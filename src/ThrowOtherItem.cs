/*
 * Spawns the item prefab at throwPoint with the character's rotation and sets its ItemScript to
 * travel in the facing direction; any direction other than left is sent right.
 */
using UnityEngine;

public class ThrowOtherItem : MonoBehaviour {
	public GameObject item;
	public Transform throwPoint;
	DirectionControl directionControl;
	// Use this for initialization
	void Start () 
	{
		directionControl = GetComponent<DirectionControl>();
	}


	public void ThrowFireBall()
	{
		SoundManager.Instance.MakeMissSound();
		if(directionControl.currentDirection == "left") {
			GameObject newItem = Instantiate(item, throwPoint.position, gameObject.transform.rotation);
			newItem.GetComponent<ItemScript>().direction = "left";
		}
		else {
			GameObject newItem = Instantiate(item, throwPoint.position, gameObject.transform.rotation);
			newItem.GetComponent<ItemScript>().direction = "right";
		}
	}
}
