using UnityEngine;

/// <summary>
/// Base of thrown items: moves the item forward along its own facing at moveSpeed. Subclasses with
/// their own Update replace this movement.
/// </summary>
public class ItemScript : MonoBehaviour {
	public string direction;
	public float moveSpeed;

	void Update () {
		transform.Translate(Vector2.right * moveSpeed * Time.deltaTime);
	}
}
