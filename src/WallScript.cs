using UnityEngine;

/// <summary>
/// Plays a sound on any collision with this wall, not only the ball.
/// </summary>
public class WallScript : MonoBehaviour
{
	//Declare audio.
	public AudioSource wallAudioSource;
	public AudioClip wallsound;
		
		
	//Use this for initialization.
	void Start ()
	{
	
	}
	
	//Update is called once per frame.
	void Update ()
	{
	
	}

        //Executes when there is a collision
	void OnCollisionEnter2D (Collision2D collisionIn)
        {
            //Plays sound of collision.
            wallAudioSource.PlayOneShot (wallsound);
        }
}
