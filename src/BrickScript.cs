using UnityEngine;

/// <summary>
/// Each brick scores one point and removes itself when hit by the ball.
/// </summary>
public class BrickScript : MonoBehaviour
{
    public UIManager UI;
    public AudioSource brickAudioSource;
    public AudioClip bleep;

	// Use this for initialization.
	void Start ()
	{
        // Requires an object tagged "UI" with a UIManager in the scene.
        UI = GameObject.FindWithTag("UI").GetComponent<UIManager>();
		
    }

	//For client-side code. Update is called from Unity on every frame.
	void Update ()
    {
       
    }

	//Checks for collisions.
	private void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "Ball")
        {
            UI.IncrementScore();
            // Destroyed only after the score update, which uses this brick's UI reference.
            Destroy(gameObject);
        }
    }
}
