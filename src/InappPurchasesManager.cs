/*
 * Exposes public purchase actions for remove-ads, double coins, coin packs and unlock-all, with a
 * public array of product id strings set in the Inspector.
 */
using UnityEngine; 
using UnityEngine.Purchasing;

public class InappPurchasesManager : MonoBehaviour {

	public string[] idItem;
	
	void Start () {
		
	}

	public void BuyRemoveAds()
    {
    }

	public void BuyDoubleCoin()
    {
    }

	public void Buy2000Coins()
    {
    }

	public void Buy5000Coins()
    {
    }

	public void Buy15000Coins()
    {
    }

	public void Buy40000Coins()
    {
    }

	public void Buy100000Coins()
    {
    }

	public void UnlockAll()
    {
    }
}
