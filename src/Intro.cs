using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{
    private float moveSpeed;

    // A rigidbody applied to the box
    private Rigidbody2D rb;
    public float time = 2f;

    private bool moveLeft;

    private bool moveRight;

    private bool moveDown;

    private bool moveUp;
    // Start is called before the first frame update
    void Start()
    {
       rb = GetComponent<Rigidbody2D>();
       moveSpeed = 7f;
       moveLeft = false;
       moveRight = false;
       moveDown = false;
       moveUp = false;
    }

    public void ButtonFunction()
    {
        StartCoroutine(DelaySceneLoad());
    }

    private IEnumerator DelaySceneLoad()
    {
        //Wait for x amount of seconds before running next statements
        yield return new WaitForSeconds(1.5f);
        // The scene name must match a scene added to the build settings.
        SceneManager.LoadScene("Minigame");
    }
    public void Left()
    {
        moveLeft = true;
    }
    public void Right()
    {
        moveRight = true;
        
    }
    public void Down()
    {
        moveDown = true;
    }
    public void texted()
    {
        moveUp = true;
    }
    public void restart()
    {
        SceneManager.LoadScene("Intro");
    }
    // Update is called once per frame
    void Update()
    {
        // Flags are never cleared, so several can be true at once; later assignments win, giving
        // up over down over right over left.
        if(moveLeft == true)
        {
            rb.velocity = new Vector2(-moveSpeed, 0);
        }

        if(moveRight == true)
        {
            rb.velocity = new Vector2(moveSpeed, 0);
        }

        // Vertical speed is moveSpeed times 60, so 7 gives 420 units per second against 7
        // sideways.
        if(moveDown == true)
        {
            //Move the object downwards
            rb.velocity = Vector2.up * -moveSpeed* 60; 
        }

        if(moveUp == true)
        {
            //Move the object upwards
            rb.velocity = Vector2.up * moveSpeed * 60; 
        }
    }
}
