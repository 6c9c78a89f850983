/*
 * Falls straight down at Vy units per second, kills enemies it touches with a hit sound, and
 * deactivates itself once no camera renders it.
 */
using UnityEngine;

public class DropFireBal : MonoBehaviour
{
    public float Vy;
    // Update is called once per frame
    void Update()
    {
        // Scaling by deltaTime keeps the fall speed the same at any frame rate; a negative Vy
        // would make it rise.
        transform.position = new Vector2(transform.position.x, transform.position.y - Vy * Time.deltaTime);
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            other.gameObject.GetComponent<AbstractEnemy>().DyingBySkill();
            SoundManager.Instance.MakeHit1Sound();
        }
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    public void MakeSnakeSound()
    {
        SoundManager.Instance.MakeMissSound();
    }
    private void OnBecameInvisible()
    {
        Hide();
    }
}
