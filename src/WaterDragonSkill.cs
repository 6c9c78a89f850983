/*
 * Water dragon skill: Start caches components and shared singletons without calling the base
 * Start. GenDragon plays the water sound and spawns the dragon prefab at waterDragonPoint, with
 * its ItemScript heading in the facing direction; any direction other than left sends it right.
 */
using UnityEngine;

public class WaterDragonSkill : Skill1 {

	public GameObject waterDragon;
	public Transform waterDragonPoint;
	AttackScript attackControl;
	ThrowScript throwScript;
	ControllerUseSkill controllerUseSkill;
	DirectionControl directionControl;
	// Use this for initialization
	void Start () 
	{
		animator = GetComponent<Animator>();
		rig2D = GetComponent<Rigidbody2D>();
		attackControl = AttackScript.Instance;		
		throwScript = ThrowScript.Instance;
		directionControl = GetComponent<DirectionControl>();
		controllerUseSkill = ControllerUseSkill.Instance;
	}

	public void GenDragon() 
	{
		SoundManager.Instance.MakeWaterSound();
		if(directionControl.currentDirection == "left") {
			GameObject waterDragonObject = Instantiate(waterDragon, waterDragonPoint.position, gameObject.transform.rotation);
			waterDragonObject.GetComponent<ItemScript>().direction = "left";
		}
		else {
			GameObject waterDragonObject = Instantiate(waterDragon, waterDragonPoint.position, gameObject.transform.rotation);
			waterDragonObject.GetComponent<ItemScript>().direction = "right";
		}
	}

	public void MakeHandSealSound()
	{
		SoundManager.Instance.MakeHandSealSound();
	}
}
