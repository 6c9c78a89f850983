/*
 * Handles the mana item button. When the player's ManaItem has a charge, it spends one and resets
 * the cooldown of every skill button in buttons; otherwise it only plays a click. UseWhenMeetBoss
 * does the same reset without spending an item.
 */
using UnityEngine;

public class Btn_ManaItem : MonoBehaviour
{
    public GameObject[] buttons;
    private ManaItem manaItem;
    public static Btn_ManaItem instance;
    // Use this for initialization
    void Start()
    {
        manaItem = GameObject.FindGameObjectWithTag("Player").GetComponent<ManaItem>();
        // instance is set in Start rather than Awake, so it stays unset until this object's Start
        // has run.
        instance = this;
    }

    public void Use()
    {
        bool canUseMana = manaItem.CanUseMana();
        if (canUseMana)
        {
            manaItem.UseItem();
            foreach (GameObject button in buttons)
            {
                button.GetComponent<AbstractButtonSkill>().coolTime = -1f;
                button.GetComponent<AbstractButtonSkill>().Refresh();
            }
        }
        else
        {
            SoundManager.Instance.MakeClickSound();
        }
    }

    public void UseWhenMeetBoss()
    {
        foreach (GameObject button in buttons)
        {
            button.GetComponent<AbstractButtonSkill>().coolTime = -1f;
            button.GetComponent<AbstractButtonSkill>().Refresh();
        }
    }
}
