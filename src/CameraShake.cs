using UnityEngine;

public class CameraShake : MonoBehaviour
{
	//Declare object 
	public Camera mainCam;

	//Declare shake variable.
	float shakeAmount = 0;

	//Called from awake,
	void Awake ()
	{
		if(mainCam == null)
		{
		    //Falls back to the main camera.
		    mainCam = Camera.main;
		}
	}

	// Client side code, called once per frame.
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.T))
		{
			Shake (0.05f, 0.08f);
		}
	}

	//On collision 
	void OnCollisionEnter2D(Collision2D collisionIn)
	{
		Shake (0.08f, 0.08f);
	}

	//This procedure creates the shaking effect, 
	//with a shakeamount from the collision. 
	public void Shake(float amt, float length)
	{
		shakeAmount = amt;
		// DoShake repeats every 0.01 seconds until StopShake cancels it after the given length.
		InvokeRepeating("DoShake", 0, 0.01f);
		Invoke("StopShake", length);
	}

	//Actually shakes the camera.
	void DoShake()
	{
		if (shakeAmount > 0)
		{
			//Offsets the camera position by a random amount within the shake amount.
			Vector3 camPos = mainCam.transform.position;
			// Maps a 0 to 1 random value to the range -amt to +amt; with 0.08 that is -0.08 to
			// 0.08.
			float offsetX = Random.value * shakeAmount * 2 - shakeAmount;
			float offsetY = Random.value * shakeAmount * 2 - shakeAmount;
			
			//Shakes on both X and Y axis.
			camPos.x += offsetX;
			camPos.y += offsetY;
			
			// Offsets build on each other, so the camera drifts until StopShake resets it.
			mainCam.transform.position = camPos;
		}
	}

	//Cancel the invocation of doshake and reset.
	void StopShake()
	{
		CancelInvoke("DoShake");
		// Resets to a fixed local position, so the camera must normally sit at (0, 0, -100).
		mainCam.transform.localPosition = new Vector3(0, 0, -100f);
	}
}
