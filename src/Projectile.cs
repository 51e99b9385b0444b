using UnityEngine;

public class Projectile : MonoBehaviour
{
    public float Speed = 4.5f;
        // Update is called once per frame
    void Update()
    {
        // -transform.right moves the projectile to the left so the fireball goes towards the player
        // We multiply it by Time.deltaTime so the speed is the same regardless of the frame rate.
        transform.position += -transform.right * Time.deltaTime * Speed;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player") {
            
            // Only contact with an object tagged Player removes the projectile; other collisions
            // leave it moving.
            Destroy(gameObject);   
        }
        
    }
}
