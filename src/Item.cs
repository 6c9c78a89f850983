/*
 * Base for counted consumables, with empty virtual add, use and save hooks.
 */
using UnityEngine;

public class Item : MonoBehaviour {

    protected int currentNum;
    public int MAX_NUM = 5;

    public virtual void AddItem()
    { }

    public virtual void UseItem()
    { }

    public virtual void SaveData(int num)
    { }

}
