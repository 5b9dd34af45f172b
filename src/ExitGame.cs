using UnityEngine;
using UnityEngine.UI; 

public class ExitGame : MonoBehaviour 
{
	public Button exit;              //Attached to the button

	/// <summary>
	/// Has no effect in the editor; it only closes a built player.
	/// </summary>
	public void Exit()
	    {
		//Quits the game.
		Application.Quit ();
	    }
}
