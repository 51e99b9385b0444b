using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    // Visibility
    private SpriteRenderer visible;

    private Animator eAnimator;

    private int test; // parryEffect counter

    private int trigger = 1; // 1 = win, 0 = lose
    public float timeValue = 7.0f; // Countdown timer
    public GameObject particlesPrefab;
    public Transform playerOffset; // Where the particle effect spawns

    public parryEffect parryPrefab; // Spawns the parryPrefab when triggered
    public Transform LaunchOffset;

    // Start is called before the first frame update
    void Start()
    {
        visible = gameObject.GetComponent<SpriteRenderer>();
        eAnimator = GetComponent<Animator>();
        eAnimator.SetTrigger("trIdle");
    }

    // Update is called once per frame
    void Update()
    {
        
        if(timeValue > 0) 
        {
            timeValue -= Time.deltaTime;
        } 
        else // Remaining time is 0 or less (Game Over Condition)
        {
            timeValue = 0;
        }

        if (timeValue <= 0.0f)
        {
            if (trigger == 1) // Player Wins
            {
                SceneManager.LoadScene("Win");    
            }
            if(trigger == 0) // Enemy Wins
            {
                SceneManager.LoadScene("Lose");  
            }
        }

        // Both of these are transition animations playing the "loading" or "returning" animation
        // to idle and parry
        if (Input.GetKey(KeyCode.Space) && test > 0) {

            eAnimator.SetTrigger("trIdle");
            eAnimator.ResetTrigger("trParry");
           
        }
        

        if (Input.GetKey(KeyCode.Space) && test == 0) {

            eAnimator.ResetTrigger("trIdle");
            eAnimator.SetTrigger("trParry");

            Instantiate(parryPrefab, LaunchOffset.position, transform.rotation);
            test++;
        }
        

        if (Input.GetKey(KeyCode.Space)==false) {
            eAnimator.SetTrigger("trIdle");
            eAnimator.ResetTrigger("trParry");
            
        }
      
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Projectile") {
            
            // Create a particle effect with the same transform.rotation that the parry effect
            // was launched with earlier.

            Instantiate(particlesPrefab, playerOffset.position, transform.rotation);
            visible.enabled = false; // Makes the player invisible
            test++;
            trigger = 0;
        }
    }
}
