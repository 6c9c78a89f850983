/*
 * A WaterDragon that also activates a clone and passes its own direction to it: "left" stays
 * "left", and any other value becomes "right".
 */
using UnityEngine;

public class Smoke : WaterDragon {

    public GameObject clone;
    public void InitClone()
    {
        if (direction == "left")
        {
            clone.GetComponent<ItemScript>().direction = "left";
        }
        else
        {
            clone.GetComponent<ItemScript>().direction = "right";
        }

        clone.SetActive(true);
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }
}
