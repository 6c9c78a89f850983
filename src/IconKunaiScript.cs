using UnityEngine;

/// <summary>
/// The kunai icon of the HUD; its child Text shows the kunai left.
/// </summary>
public class IconKunaiScript : MonoBehaviour {
	public static IconKunaiScript Instance;

	void Awake () {
		Instance = this;
	}
}
