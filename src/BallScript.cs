using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BallScript : MonoBehaviour
{
	public float force;
	private bool gameStarted;
	public AudioSource ballAudioSource;
	public AudioClip bleep;
	
	// Use this for initialization
	void Start ()
	{
	}

	//For client side code. Runs on every frame.
	void Update ()
	{
		//Apply force to ball on input.
		if(Input.GetKeyUp(KeyCode.Space) && !gameStarted)
		{
			// Unparenting first lets the ball move on its own instead of following its parent.
			transform.SetParent(null);
			GetComponent<Rigidbody2D>().isKinematic = false;
			// One push, not scaled by frame time, so the launch is the same at any frame rate.
			GetComponent<Rigidbody2D>().AddForce(new Vector2(1, 1) * force);
			
			gameStarted = true;
		}
	
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			SceneManager.LoadScene(0);
		}
		
		//Load game over scene when there are no bricks left.
		if(GameObject.FindWithTag("Brick") == null)
		{
			// Runs every frame, so a scene with no "Brick" objects switches at once.
			SceneManager.LoadScene(2);
		}
	}
	
	void OnCollisionEnter2D(Collision2D collisionIn)
        {
		
		//Audio when ball hits something
			ballAudioSource.PlayOneShot(bleep);
			
			//Apply force to ball to prevent freeze
			
			if (collisionIn.gameObject.tag == "Wall")
            {
                // Wall hits get an extra diagonal push to keep the ball from settling into a
                // stalled path.
                GetComponent<Rigidbody2D>().AddForce(new Vector2(1, 1) * Time.deltaTime * force);
            }
       	}
}
