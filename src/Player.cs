using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    // Visibility
    private SpriteRenderer visible;

    private Animator animator;

    private int parryCount; // parryEffect counter

    /// <summary>
    /// Starts as a win and only becomes 0 when a projectile hits the player.
    /// </summary>
    private int result = 1; // 1 = win, 0 = lose
    public float timeValue = 7.0f; // Countdown timer
    public GameObject particlesPrefab;
    public Transform playerOffset; // Where the particle effect spawns

    public parryEffect parryPrefab; // Spawns the parryPrefab when triggered
    public Transform LaunchOffset;

    // Start is called before the first frame update
    void Start()
    {
        visible = gameObject.GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        animator.SetTrigger("trIdle");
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

        // Once time runs out, result picks the scene: Win unless a projectile hit the player
        // first.
        if (timeValue <= 0.0f)
        {
            if (result == 1) // Player Wins
            {
                SceneManager.LoadScene("Win");    
            }
            if(result == 0) // Enemy Wins
            {
                SceneManager.LoadScene("Lose");  
            }
        }

        // Both of these are transition animations playing the "loading" or "returning" animation
        // to idle and parry
        if (Input.GetKey(KeyCode.Space) && parryCount > 0) {

            animator.SetTrigger("trIdle");
            animator.ResetTrigger("trParry");
           
        }
        

        // parryCount only ever rises, so holding or pressing Space again never spawns a second
        // parry effect.
        if (Input.GetKey(KeyCode.Space) && parryCount == 0) {

            animator.ResetTrigger("trIdle");
            animator.SetTrigger("trParry");

            Instantiate(parryPrefab, LaunchOffset.position, transform.rotation);
            parryCount++;
        }
        

        // Releasing Space always sends the animator back to idle.
        if (Input.GetKey(KeyCode.Space)==false) {
            animator.SetTrigger("trIdle");
            animator.ResetTrigger("trParry");
            
        }
      
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Projectile") {
            
            // Create a particle effect with the same transform.rotation that the parry effect
            // was launched with earlier.

            Instantiate(particlesPrefab, playerOffset.position, transform.rotation);
            visible.enabled = false; // Makes the player invisible
            // Raising parryCount here also blocks any parry after the player has been hit.
            parryCount++;
            result = 0;
        }
    }
}
