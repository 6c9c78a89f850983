/*
 * Shows the player's health upgrade level, sprite and price. It redraws them from DataScript every
 * frame, and also when MenuScreenScript.BuyLife calls SetPrice and SetSprite after a purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeHealth : MonoBehaviour {
	public Sprite[] sprites;
	public Image image;
	public Text priceText;
    public Text healthText;
	public static UpgradeHealth Instance;
    public Button upgradeButton;
	void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		SetSprite();
		SetPrice();
	}
	
	// Update is called once per frame
	void Update () {
		SetSprite();
		SetPrice();
	}
	public void SetSprite()
	{
		int currentHealth = DataScript.Instance.GetHealth();
		// Health 2 shows sprites[0], 3 shows sprites[1], and so on; below 2 the sprite is left as
		// it was.
		if (currentHealth >= 2)
		{
			image.sprite = sprites[currentHealth - 2];
		}
        healthText.text = currentHealth + "/6";
	}

	public void SetPrice()
	{
		// A price of 0 or less disables the upgrade button and blanks the price; nothing here
		// enables the button again.
		if (DataScript.Instance.GetLifePrice() > 0)
		{
			priceText.text = DataScript.Instance.GetLifePrice() + "";
		}
		else
		{
            upgradeButton.interactable = false;
			priceText.text = "";
		}
	}
}
