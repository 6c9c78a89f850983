using UnityEngine;

/// <summary>
/// One piece of the background strip; SetSprite picks its look by type.
/// </summary>
public class BackgroundScript : MonoBehaviour {
	public Sprite[] sprites;

	public void SetSprite (int type) {
		GetComponent<SpriteRenderer>().sprite = sprites[type];
	}
}
