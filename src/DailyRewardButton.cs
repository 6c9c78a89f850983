using UnityEngine;

/// <summary>
/// The menu's daily reward button; its Animator runs only while a reward is waiting.
/// </summary>
public class DailyRewardButton : MonoBehaviour {
	public void EnableAnimator () {
		GetComponent<Animator>().enabled = true;
	}

	public void DisableAnimator () {
		GetComponent<Animator>().enabled = false;
	}
}
