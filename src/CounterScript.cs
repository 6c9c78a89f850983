using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Countdown of a buff: while its object is active it counts time down in unscaled time times
/// speed, shows the whole seconds left, and at zero hides itself and sends finishMessage to owner.
/// </summary>
public class CounterScript : MonoBehaviour {
	public float time;
	public float speed = 1;
	public Text text;
	public GameObject owner;
	public string finishMessage;
	float timeLeft;

	void OnEnable () {
		timeLeft = time;
	}

	void Update () {
		timeLeft -= Time.unscaledDeltaTime * speed;
		text.text = "" + (int)timeLeft;
		if (timeLeft <= 0)
		{
			gameObject.SetActive(false);
			owner.SendMessage(finishMessage);
		}
	}
}
