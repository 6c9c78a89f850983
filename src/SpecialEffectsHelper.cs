/*
 * Instantiates effect prefabs at positions its callers give; every public method ends in Gen,
 * which schedules the copy's removal and returns it so GenValue can write its label. Callers reach
 * it through Instance, set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawns the hit effects and the pick-up pop-ups where it is told. Each spawned effect removes
/// itself after effectTime.
/// </summary>
public class SpecialEffectsHelper : MonoBehaviour {
	public static SpecialEffectsHelper Instance;
	// Hit effects of types 1, 2 and 3.
	public GameObject[] effects;
	public GameObject hitEffect1, hitEffect2, kunaiHitEffect;
	// Pop-ups whose child Text shows the value picked up.
	public GameObject lifeEffect, kunaiEffect, coinEffect, manaEffect;
	public float effectTime = 1f;

	void Awake () {
		Instance = this;
	}

	public void GenEffect (int type, GameObject target) {
		// type is 1-based: type 1 uses effects[0], and type 0 or above effects.Length throws.
		Gen(effects[type - 1], target.transform.position, target.transform.rotation);
	}

	public void GenRandomEffect (GameObject target) {
		// The int Range excludes its maximum, so with three effects it returns 1 to 3.
		GenEffect(Random.Range(1, effects.Length + 1), target);
	}

	public void HitEffect1 (Vector3 position, Quaternion rotation) {
		Gen(hitEffect1, position, rotation);
	}

	public void HitEffect2 (Vector3 position, Quaternion rotation) {
		Gen(hitEffect2, position, rotation);
	}

	public void KunaiHitEffect (Vector3 position, Quaternion rotation) {
		Gen(kunaiHitEffect, position, rotation);
	}

	public void GenLife (Vector3 position, int value) {
		GenValue(lifeEffect, position, value);
	}

	public void GenKunai (Vector3 position, int value) {
		GenValue(kunaiEffect, position, value);
	}

	public void GenCoin (Vector3 position, int value) {
		GenValue(coinEffect, position, value);
	}

	public void GenMana (Vector3 position) {
		Gen(manaEffect, position, Quaternion.identity);
	}

	void GenValue (GameObject prefab, Vector3 position, int value) {
		// A value of 5 shows "+5".
		Gen(prefab, position, Quaternion.identity).GetComponentInChildren<Text>().text = "+" + value;
	}

	GameObject Gen (GameObject prefab, Vector3 position, Quaternion rotation) {
		GameObject effect = Instantiate(prefab, position, rotation);
		// The delayed Destroy runs even if the caller keeps the returned object.
		Destroy(effect, effectTime);
		return effect;
	}
}
