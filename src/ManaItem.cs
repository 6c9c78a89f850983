/*
 * Keeps the player's mana item count, capped at 5, in step with DataScript and the label tagged
 * ManaButton. The static Instance is set in Awake so other scripts can reach it. UseItem spends a
 * charge, saves it, updates the label and turns on the effect object; with none left it plays a
 * click. Btn_ManaItem calls CanUseMana before UseItem to decide whether to reset skill cooldowns.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManaItem : Item {

    public Text txt_numMana;
    public static ManaItem Instance;
    public GameObject effect;
    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }
        void Start () {
        currentNum = DataScript.Instance.GetNumItemMana();
        txt_numMana = GameObject.FindGameObjectWithTag("ManaButton").GetComponent<Text>();
        txt_numMana.text = currentNum + "";
    }

    public override void AddItem()
    {
        currentNum += 1;

        if (currentNum >= 5)
        {
            currentNum = 5;
        }

        SaveData(currentNum);
        // SetTxtNumHealth writes to the mana label here.
        SetTxtNumHealth(currentNum);
    }

    public override void UseItem()
    {
        if (currentNum > 0)
        {
            SoundManager.Instance.MakeHealthSound();
            currentNum -= 1;
            SaveData(currentNum);
            SetTxtNumHealth(currentNum);
            effect.SetActive(true);
        }
        else
        {
            SoundManager.Instance.MakeClickSound();
        }
        }

    public bool CanUseMana()
    {
        if (currentNum > 0)
        {
            return true;
        }
        return false;
    }

    public override void SaveData(int num)
    {
        DataScript.Instance.SaveItemMana(num);
    }


    public void SetTxtNumHealth(int mana)
    {
        txt_numMana.text = mana + "";
    }
}
