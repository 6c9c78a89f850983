/*
 * Restores the local rotation captured in Awake after each frame's updates.
 */
using UnityEngine;

public class FixRotation : MonoBehaviour {
	private Quaternion rotation;
	void Awake()
	{
		rotation = transform.localRotation;
	}
	void LateUpdate()
	{
		transform.localRotation = rotation;
	}
}
