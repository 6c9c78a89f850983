using UnityEngine;
using System.Collections;

public class FlickerEffect : MonoBehaviour {
	public Renderer renderer;
	public float duration = 1.2f;
	public float blinkTime = 0.1f;
// Use this for initialization
	void Start () {
		renderer = gameObject.GetComponentInChildren<Renderer>();
	}

	// Update is called once per frame
	void Update () {
#if UNITY_EDITOR
		// A developer's trial of the effect, kept out of the game's builds.
		if(Input.GetKeyDown(KeyCode.S ))
		StartCoroutine("BlinkOut");  
#endif
	}
	public void StartEffect()
	{
		StartCoroutine("BlinkOut");
	}
	/// <summary>
	/// Toggles visibility every blinkTime; i grows by blinkTime/duration, e.g. 0.1/1.2, so about 12
	/// toggles. The renderer is forced visible at the end whatever the toggle count.
	/// </summary>
	public IEnumerator BlinkOut()
	{
		for (double i = 0; i < 1.0f;) 
		{
			renderer.enabled = !renderer.enabled; 
			yield return new WaitForSeconds (blinkTime);
			i += (blinkTime * (1.0f / duration));
		}
		renderer.enabled = true;
	}
		
}
