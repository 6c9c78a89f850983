/*
 * Marker component holding an isBombBird flag that defaults to true.
 */
using UnityEngine;

public class BombBirdChecker : MonoBehaviour {

	public bool isBombBird=true;


}
