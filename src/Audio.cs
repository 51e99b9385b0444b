using UnityEngine;

public class Audio : MonoBehaviour
{
    public AudioSource soundPlayer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void playThisSoundEffect()
    {
        // Restarts the assigned clip from the start if it is already playing.
        soundPlayer.Play();
    }
}
