using UnityEngine;

public class PaddleScript : MonoBehaviour
{
	//Declare 2D vector and speed.
	private Vector2 position;
	public float speed;

	//Gives initial value to the vector.
	void Start ()
	{
		// The paddle keeps its starting y and z; only x changes afterward.
		position = transform.position;
	}

	//Controls movement.
	void Update ()
	{
		//Checks for input in relation to the Horizontal axis
		float InputX = Input.GetAxis ("Horizontal");
		// Scaled by frame time so speed is the same at any frame rate.
		position.x += InputX * Time.deltaTime * speed;

		//Uses a clamp to define the maximum value the paddle can go on screen, stopping it reaching the absolute wall.
		position.x = Mathf.Clamp (position.x, -7.93f, 7.93f);
		// The position is set directly, bypassing physics.
		transform.position = position;
	}
}
