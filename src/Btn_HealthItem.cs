/*
 * Forwards a UI button press to the HealthItem component on the object tagged Player.
 */
using UnityEngine;

public class Btn_HealthItem : MonoBehaviour {
  private HealthItem healthItem;

	// Use this for initialization
	void Start () {
    healthItem = GameObject.FindGameObjectWithTag("Player").GetComponent<HealthItem>();
	}

  public void Use()
  {
    healthItem.UseItem();
  }
}
