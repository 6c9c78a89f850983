using UnityEngine;

/// <summary>
/// The arena's right wrap marker.
/// </summary>
public class BoxPointRight : MonoBehaviour {
	public static BoxPointRight instance;

	void Awake () {
		instance = this;
	}
}
