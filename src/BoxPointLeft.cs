using UnityEngine;

/// <summary>
/// The arena's left wrap marker.
/// </summary>
public class BoxPointLeft : MonoBehaviour {
	public static BoxPointLeft instance;

	void Awake () {
		instance = this;
	}
}
