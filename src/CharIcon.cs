/*
 * Drives one character icon: Start reads the unlock price, the unlocked state and the current
 * character from DataScript, hides the lock or shows the price, and tints the icon with
 * highlightColor or normalColor. Click selects an unlocked character, or unlocks it through
 * DataScript when the coin total covers the price. After a select or an unlock it has
 * CharacterSelection deselect the previous icon and stores charId as CharacterSelection's
 * currentId. Select and DeSelect only swap the tint and isSelected.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharIcon : MonoBehaviour
{
    

    public Image charIcon;
    public Text priceTxt;

    public GameObject lockBtn;
    public int charId;
    int charPrice;
    bool hasUnlocked;
    public bool isSelected;
    
    public Color highlightColor;
    public Color normalColor;
    
    void Start()
    {
        // The price is cached once here, and Click compares coins against this cached value.
        charPrice = DataScript.Instance.GetCoinToUnlock(charId);
        hasUnlocked = DataScript.Instance.IsUnlocked(charId);
        if(hasUnlocked)
        {
            lockBtn.SetActive(false);

        }else
        {
            priceTxt.text = DataScript.Instance.GetCoinToUnlock(charId)+"";
        }

        //select current char
        int currentId = DataScript.Instance.GetCurrentId();
        if(charId == currentId)
        {
            isSelected = true;
            GetComponent<UnityEngine.UI.Image>().color = highlightColor;
        }
        else
        {
            GetComponent<UnityEngine.UI.Image>().color = normalColor;
        }
    }

    public void Click()
    {
    	if(hasUnlocked){    		
            
            CharacterSelection.instance.DeselectLastChar();
            Select();
    		CharacterSelection.instance.currentId = charId;
            SoundManager.Instance.MakeClickSound();
        }
        else
        {
            int coins = DataScript.Instance.GetCoin();
            
            // Example: with 500 coins and a price of 300 the character unlocks; with 200 coins
            // only the click sound plays and nothing changes.
            if (coins >= charPrice)
            {
                coins -= charPrice;
                DataScript.Instance.Unlock(charId);
                hasUnlocked = true;
                lockBtn.SetActive(false);
                Select();
                CharacterSelection.instance.DeselectLastChar();
                CharacterSelection.instance.currentId = charId; 
                SoundManager.Instance.MakeCongratuationSound();

            } else
            {
               
               SoundManager.Instance.MakeClickSound();
               Debug.Log("Don't have enough coin");
            }

        }
    }

    /// <summary>
    /// Changes only this icon's display and its local flag; no DataScript call is made here.
    /// </summary>
    public void UnlockAll()
    {
        priceTxt.gameObject.SetActive(false);
        lockBtn.SetActive(false);
        hasUnlocked = true;
    }

	public void Select()
	{
		GetComponent<UnityEngine.UI.Image>().color = highlightColor;
        isSelected = true;
	}

    public void DeSelect()
    {
        GetComponent<UnityEngine.UI.Image>().color = normalColor;
        isSelected = false;
    }
}
