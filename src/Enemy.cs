using UnityEngine;


public class Enemy : MonoBehaviour
{
    public Projectile ProjectilePrefab;
    public Transform LaunchOffset;
    /// <summary>
    /// Seconds before firing; it keeps decreasing after the shot.
    /// </summary>
    public float timeLeft = 3f;

    /// <summary>
    /// Stays at zero until the first shot, so only one projectile is ever fired.
    /// </summary>
    private int counter;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame the elapsed time is subtracted from timeLeft
        timeLeft -= Time.deltaTime;

        // Once timeLeft drops under 0 the projectile is fired, only once thanks to the counter

        if(timeLeft < 0 && counter == 0)
        {
            // Instantiate the projectile at the offset launch position with the given rotation of where the enemy is looking
            Instantiate(ProjectilePrefab, LaunchOffset.position, transform.rotation);
            counter++;
        }
    }
}
