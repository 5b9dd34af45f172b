using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KillBox : MonoBehaviour 
{
    //Declare UI.
    public UIManager UI;
    
    //Declare lives and lives UI.
    public int Lives;
    public Text LivesText;
    
    //Declare Audio.
    public AudioSource killboxAudioSource;
    public AudioClip bass;


	// Use this for initialization
	void Start ()
	{
        //Setup the UI and lives.
        UI = GameObject.FindWithTag("UI").GetComponent<UIManager>();
        // Lives are set here, overriding any value set in the Inspector.
        Lives = 3;
    }

	//Check for collision.
	void OnCollisionEnter2D(Collision2D Collision)
    {
	//If the collision comes from a ball, run the code.
        if (Collision.gameObject.tag == "Ball")
        {
		//Play noise from collision.
            killboxAudioSource.PlayOneShot(bass);
		
		//Decrements the integer.
            Lives--;
		
		//Sets the text up to decrement properly.
            LivesText.text = "Lives: " + Lives;
            
		//Destroys ball on collsion
            Destroy(Collision.gameObject);
        }
	
	//Checks for lives as ints < 1, changing to game over scene accordingly.
        if(Lives < 1)
        {
		//resets the lives.
            Lives = 3;
		//Switches to game over scene.
            SceneManager.LoadScene(3);
        }
    }
}
