/*
 * Projectile that moves at its per-second speeds along its local axes and kills each enemy it
 * touches with a random effect and hit sound. It destroys itself once its accumulated time exceeds
 * timeAlive.
 */
using UnityEngine;

public class HakuInMirror : MonoBehaviour {
    public float moveSpeedX, moveSpeedY;
    public float timeAlive, currentTime;
    // Use this for initialization
    void Start () {
        currentTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(new Vector2(moveSpeedX * Time.deltaTime, moveSpeedY * Time.deltaTime));
        currentTime += Time.deltaTime;
        // The test is strictly greater. For example, with timeAlive 2 the object lasts until the
        // first frame past 2 seconds.
        if (currentTime > timeAlive)
        {
            Destroy(gameObject);
        }
	}
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Enemy")
        {
            other.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
            SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
            SoundManager.Instance.MakeRandomHitSound();
        }
    }
}
