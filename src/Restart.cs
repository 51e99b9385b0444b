using UnityEngine.SceneManagement;
using UnityEngine;

public class Restart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void restart() 
    {
        // Reloading Intro by name starts that scene over from its initial state.
        SceneManager.LoadScene("Intro");
    }
}
