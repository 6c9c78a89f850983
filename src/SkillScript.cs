/*
 * Base skill flow: StartUseSkill blocks attacks and throws and cancels the pending return to idle.
 * FinishSkillAttack re-enables both, schedules the return after delayToReturnIdle and clears
 * Health.isDie.
 */
using UnityEngine;
using UnityEngine.UI;



public class SkillScript : MonoBehaviour {
	public float delayToReturnIdle;
	public Animator animator;
	public AttackScript attackControl;
	public ThrowScript throwScript;
	public ControllerUseSkill controllerUseSkill;

	// Use this for initialization
	public void Start () 
	{
		attackControl = GetComponent<AttackScript>();
		throwScript = GetComponent<ThrowScript>();
		controllerUseSkill = GetComponent<ControllerUseSkill>();

	}

	public virtual void StartUseSkill() 
	{
		attackControl.canAttack = false;
		attackControl.CancelAutoReturn();
		throwScript.canThrow = false;
	}

	public virtual void FinishSkillAttack()
	{
		attackControl.canAttack = true;
		throwScript.canThrow = true;
		attackControl.AutoReturn(delayToReturnIdle);
		// Clears isDie, which skills such as KakashiSkill's StartChidori set while running.
		GetComponent<Health>().isDie = false;
	}

	public void MakeHandSealSound()
	{
		SoundManager.Instance.MakeMissSound();
	}
}
