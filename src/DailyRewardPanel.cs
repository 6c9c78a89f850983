/*
 * Holds a reference to the reward value text; enabling the panel does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardPanel : MonoBehaviour {
	public Text rewardValue;		
	void OnEnable()
	{
	}
}
