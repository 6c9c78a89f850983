/*
 * UseSkill refuses with a drop sound while isUsingSharingan is set; otherwise it defers to the
 * base skill and marks the sharingan as in use when that succeeds. StartUseSharingan plays the
 * sound and shows the red background. FinishSharingan restores attacking, throwing and the
 * auto-return, and clears isDie.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharinganSkill : SkillTwoSide 
{
    public GameObject redBackground;
    AttackScript attackControl;
    ThrowScript throwScript;
    public Mediator mediator;
    public ItachiMediator itachiMediator;
	public GameObject sharinganEffect;
    ControllerUseSkill controllerUseSkill;
    bool isItachi = false;
    public bool isUsingSharingan = false;
    // Use this for initialization
    public void Start () 
	{
		base.Start();		
		attackControl = GetComponent<AttackScript>();
		throwScript = GetComponent<ThrowScript>();	
        // The object name decides which mediator is used, so any object not named exactly Itachi
        // gets Mediator.
        if(gameObject.name == "Itachi") {
            itachiMediator = GetComponent<ItachiMediator>();
            isItachi = true;
        }else {
            mediator = GetComponent<Mediator>();
        }
		
		controllerUseSkill = GetComponent<ControllerUseSkill>();			
	}

	public override bool UseSkill() 
	{
        if(isUsingSharingan) {
            SoundManager.Instance.MakeKunaiDropSound();
            return false;
        }
        if(base.UseSkill()) {
            isUsingSharingan = true;
            return true;
        }
        return false;
	}

	public void FinishSharingan()
	{
        AttackScript.Instance.canAttack = true;
		ThrowScript.Instance.canThrow = true;
		AttackScript.Instance.AutoReturn(delayToReturnIdle);
		GetComponent<Health>().isDie = false;
	}

	public void StartUseSharingan()
	{
		SoundManager.Instance.MakeSharinganSound();
		if(redBackground != null)
		{
			redBackground.SetActive(true);
		}
	}
}
