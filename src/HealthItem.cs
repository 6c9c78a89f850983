/*
 * Keeps the player's health potion count, capped at 5, in step with DataScript and the label
 * tagged HealthButton. UseItem heals through the Health component only when a potion is left and
 * health is below its maximum; otherwise it just plays a click.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthItem : Item
{

    private Health healthScript;
    public Text txt_numHealth;
    public GameObject effect;
    // Use this for initialization
    void Start () {
        currentNum = DataScript.Instance.GetNumItemHealth();
        healthScript = GetComponent<Health>();

        txt_numHealth = GameObject.FindGameObjectWithTag("HealthButton").GetComponent<Text>();
        txt_numHealth.text = currentNum + "";
    }

    public override void AddItem()
    {
        currentNum += 1;

        // Adding at 5 leaves the count at 5, but it is still saved and shown again.
        if (currentNum >= 5)
        {
            currentNum = 5;
        }

        SaveData(currentNum);
        SetTxtNumHealth(currentNum);
    }

    public override void UseItem()
    {
        if (currentNum > 0 && healthScript.healthbar.current_Health < healthScript.healthbar.max_Health)
        {
            effect.SetActive(true);
            SoundManager.Instance.MakeHealthSound();
            currentNum -= 1;
            healthScript.IncreaseHealth();
            SaveData(currentNum);
            SetTxtNumHealth(currentNum);
        }
        else
        {
            SoundManager.Instance.MakeClickSound();
        }
    }

    public override void SaveData(int num)
    {
        DataScript.Instance.SaveItemHealth(num);
    }

    public void SetTxtNumHealth(int health)
    {
        txt_numHealth.text = health + "";
    }
}
