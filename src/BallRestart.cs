/*
 * Each physics step, spawns a Ball child here when no "Ball"-tagged object exists.
 */
using UnityEngine;

public class BallRestart : MonoBehaviour
{
	public Rigidbody2D Ball;
	
	public void FixedUpdate()
	{
		if(GameObject.FindWithTag("Ball") == null)
		{
			Instantiate(Ball, transform.position, Quaternion.identity, transform);
		}
	}
}
