/*
 * Destroys anything tagged "Projectile" that touches it, fires the animator's "trInput" trigger at
 * most once while Up Arrow is held, and removes itself once timer falls below 0.2.
 */
using UnityEngine;

public class parryEffect : MonoBehaviour
{
    private Animator pAnimator;
    public int tester;
    public float timer = 1f;
    // Start is called before the first frame update
    void Start()
    {
        tester = 0;
       
        pAnimator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        
        if (Input.GetKey(KeyCode.UpArrow) && tester == 0) {
            // tester latches at 1, so holding the key does not fire the trigger again.
            tester = 1;
            pAnimator.SetTrigger("trInput");
 
        }

        if(timer<0.2)
        {
            Destroy(gameObject);
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Projectile") {
            Destroy(collision.gameObject);   
        }
    }
}
