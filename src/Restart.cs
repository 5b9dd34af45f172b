using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour 
{

	//Take the user to the game scene on restart, through the menu.
	public void RestartGame()
	{
		// Loads scene 1, the same scene ChangeScene.Menu uses.
		SceneManager.LoadScene(1);
	}
}
