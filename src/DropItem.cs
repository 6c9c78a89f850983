/*
 * Makes one random drop each time GenItem is called: it spawns the effect, grants the reward and
 * plays a sound. Then it moves the object to the "Dissapear" layer.
 */
using UnityEngine;

public class DropItem : MonoBehaviour {
    public float percentMana;
    public float percentCoin;
	public float percentKunai;
	public float percentLife;

	public int coinValue;

	private bool isDoubleCoin;
	private int multipleCoin;

	public int kunaiValue=2;
	public int lifeValue=1;

	// Use this for initialization
	void Start () {
		// With the double-coin purchase, the coins granted are doubled, but the spawned coin
		// effect still shows coinValue.
		isDoubleCoin = DataScript.Instance.IsBuyDoubleCoin ();
		if (isDoubleCoin) {
			multipleCoin = 2;
		} else {
			multipleCoin = 1;
		}
	}

	public void GenItem() {
		// The percents are read as cumulative upper bounds. With percentLife 0.1, percentKunai
		// 0.3, percentCoin 0.6 and percentMana 0.7, a roll of 0.45 gives coins and a roll above
		// 0.7 drops nothing.
		float randomValue = Random.value;

		if (randomValue <= percentLife) {
			SpecialEffectsHelper.Instance.GenLife (transform.position,1);
			Health.Instance.CollectHealthItem();
			SoundManager.Instance.MakeHealthSound ();
		} else if (percentLife < randomValue && randomValue <= percentKunai) {
			SpecialEffectsHelper.Instance.GenKunai(transform.position,kunaiValue);
			GameManagerTest.instance.IncreaseKunai (kunaiValue);
			SoundManager.Instance.MakeKunaiDropSound ();
		} else if (percentKunai < randomValue && randomValue <= percentCoin) {
			SpecialEffectsHelper.Instance.GenCoin(transform.position,coinValue);
			GameManagerTest.instance.IncreaseCoin (coinValue*multipleCoin);
			SoundManager.Instance.MakeCoinSound ();

		} else if (percentCoin < randomValue && randomValue <= percentMana) {
            SpecialEffectsHelper.Instance.GenMana(transform.position);
            SoundManager.Instance.MakeHealthSound();
            ManaItem.Instance.AddItem();
        }

		gameObject.layer = LayerMask.NameToLayer ("Dissapear");

	}
}
