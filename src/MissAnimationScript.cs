/*
 * Hides its own GameObject when Disable is called; the enable and disable hooks do nothing.
 */
using UnityEngine;
public class MissAnimationScript : MonoBehaviour
{
	void OnEnable()
	{
	}
	void OnDisable()
	{
	}
	public void Disable()
	{
		gameObject.SetActive(false);
	}
}
