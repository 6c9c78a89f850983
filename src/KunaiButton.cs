/*
 * Cooldown button for kunai throws: Update counts coolTime down while active and shows
 * coolTime/coolTimeMax as the overlay fill. A throw is allowed only after the timer drops below
 * zero, and the timer resets only when ThrowScript accepts the throw.
 */
using UnityEngine.UI;

public class KunaiButton : UnityEngine.MonoBehaviour {
	public float coolTimeMax = 2f;
	public float coolTime;
	public Image foreGround;
	public bool isActive = true;
	UnityEngine.Ray ray;
	UnityEngine.RaycastHit hit;
	// Use this for initialization
	void Start () {
		coolTime = coolTimeMax;
        foreGround.fillAmount = 0;
    }
	
	// Update is called once per frame
	void Update () 
	{
		if(isActive) {
			if(coolTime > 0)
			{
				// Example: with coolTimeMax 2 and 0.5 s elapsed, coolTime is 1.5 and the fill is
				// 0.75.
				coolTime -= UnityEngine.Time.deltaTime; 
				float ratio = coolTime/coolTimeMax;
				if(foreGround != null)
				{
					foreGround.fillAmount = ratio;
				}
			}
		}
	}

	public void SetCooldownAcive(bool ck) {
		if(ck == false) {
			isActive = false;
			foreGround.fillAmount = 1;
		}
		else {
			isActive = true;
		}
	}

	public bool CanUseKunai()
	{
		// Start sets coolTime to coolTimeMax, so the first throw waits the full cooldown.
		if(coolTime < 0)
		{
			return true;
		}
		return false;
	}

	public void ThrowLeft()
	{
		if(CanUseKunai())
		{	
			if(ThrowScript.Instance.ThrowLeft())
			{
				coolTime = coolTimeMax;
			}
		}
		else
		{
			SoundManager.Instance.MakeKunaiDropSound();
		}	
	}

	public void ThrowRight()
	{
		if(CanUseKunai())
		{	
			if(ThrowScript.Instance.ThrowRight())
			{
				coolTime = coolTimeMax;
			}
		}
		else
		{
			SoundManager.Instance.MakeKunaiDropSound();
		}	
	}
}
