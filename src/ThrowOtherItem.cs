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
			GameObject newKunai = Instantiate(item, throwPoint.position, gameObject.transform.rotation);
			newKunai.GetComponent<ItemScript>().direction = "left";
		}
		else {
			GameObject newKunai = Instantiate(item, throwPoint.position, gameObject.transform.rotation);
			newKunai.GetComponent<ItemScript>().direction = "right";
		}
	}
}
