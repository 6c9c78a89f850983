/*
 * Scales the bar horizontally each frame to current_Health / max_Health, clamped to 0–1. Start
 * loads max health from DataScript and fills the bar. DecreaseHealth shows the bar and subtracts
 * damage, while IncreaseHealth adds and caps at max. The latest Awake sets the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HealthBarScript : MonoBehaviour {
    public float max_Health, current_Health;
    public GameObject healthBar;
    public const float delay = 2f;
    public float healthBarDelay;
    private bool isActive = false;
    public bool isPlayer;
    public static HealthBarScript instance;
    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () {
        max_Health = DataScript.Instance.GetHealth();
        current_Health = max_Health;
    }
	
	// Update is called once per frame
	void Update () {
        UpdateHealthBar();
	}
    public void DecreaseHealth(float damage)
    {
        gameObject.SetActive(true);
        isActive = true;
        // Each hit resets healthBarDelay to the two-second constant.
        healthBarDelay = delay;
        current_Health -= damage;
        UpdateHealthBar();
    }
    public void IncreaseHealth(float addHealth)
    {
        current_Health += addHealth;
        if (current_Health >= max_Health)
        {
            current_Health = max_Health;
        }
    }
    public void UpdateHealthBar()
    {
        // For example, 3 of 5 gives scale 0.6; negative health gives 0 rather than a mirrored bar.
        float ratio = Mathf.Clamp(current_Health / max_Health, 0, 1);
        healthBar.transform.localScale = new Vector3(
            ratio, 
            1, 1);
    }
    public IEnumerator DeActiveAfterSeconds(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        gameObject.SetActive(false);
    }
}
