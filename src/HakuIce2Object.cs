/*
 * Projectile that stays still until Appear is called, then moves moveSpeedX and moveSpeedY units
 * per second along its own axes. It kills enemies it touches with a random effect and hit sound,
 * and deactivates itself when no camera renders it. Start stores the starting sprite and every
 * disable restores it, so a reused object shows that sprite again.
 */
using UnityEngine;

public class HakuIce2Object : MonoBehaviour {
    public string name = "Explosion";
    public string direction;
    public float moveSpeedX, moveSpeedY;
    public bool hasAppear = false;
    public Sprite orioginalSprite;
    void Start()
    {
        orioginalSprite = GetComponent<SpriteRenderer>().sprite;
    }
    
    // Update is called once per frame
    void Update () {
        if (hasAppear)
        {
            // Translate works in local space by default, so the object's rotation turns its path.
            transform.Translate(new Vector2(moveSpeedX * Time.deltaTime, moveSpeedY * Time.deltaTime));
        }
    }
    public void OnDisable()
    {
        SetToOrigionalSprite();
    }
    public void SetToOrigionalSprite()
    {
        // The field is null until Start has run, so a disable before then leaves the sprite
        // unchanged.
        if (orioginalSprite != null)
        {
            GetComponent<SpriteRenderer>().sprite = orioginalSprite;
        }
    }
    public void SetDirection(string direction)
    {
        this.direction = direction;
    }
    public void Appear()
    {
        hasAppear = true;
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            // Expects every object tagged Enemy to carry AbstractEnemy; otherwise this throws.
            other.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
            SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
            SoundManager.Instance.MakeRandomHitSound();
        }
    }
    public void Remove()
    {
        Destroy(gameObject);
    }
    private void OnBecameInvisible()
    {
        // Clearing hasAppear means a reactivated object stays put until Appear is called again.
        hasAppear = false;
        gameObject.SetActive(false);
    }
}
