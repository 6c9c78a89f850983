/*
 * Short-lived kunai effect: Start plays the kunai sound, picks a point 2 units above its spawn
 * position and schedules its own destruction after 0.3 seconds, and Update moves it toward that
 * point at speed units per second.
 */
using UnityEngine;

public class KunaiItemScript : MonoBehaviour 
{
    public float moveSpeed = 0;
    public float kunaiValue = 1;
    
    GameObject gameController;
    public float speed;
    private Vector3 targetPoin;
    
    void Start()
    {
        gameController = GameObject.FindGameObjectWithTag ("GameController");
        Destroy (this.gameObject , 0.3f);
        SoundManager.Instance.MakeKunaiSound();
        targetPoin = new Vector3(this.transform.position.x, this.transform.position.y +  2, this.transform.position.z);
    }
    
    // Update is called once per frame
    void Update()
    {
        this.transform.position  = Vector3.MoveTowards(this.transform.position, targetPoin, Time.deltaTime * speed);
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
    
    }
}
