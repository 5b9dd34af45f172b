using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour 
{
	//General scenes
	public void Menu()
	{
		//Changes to the menu scene.
		SceneManager.LoadScene(1);
	}

	void Start () 
	{

	}

	//Called each frame from the scene to check for inputs.
	void Update () 
	{
		// Checked while the key is held, not just on press.
		if (Input.GetKey(KeyCode.Escape)) 
		{
			//Changes to the start scene, only under the requested conditions.
			SceneManager.LoadScene(0);
		} 
	}

	//Changes to the controls scene.
	public void Controls()
	{
		// Scene numbers follow the build order, so reordering scenes changes these targets.
		SceneManager.LoadScene(4);
	}

	//Changes the scene to the main menu.
	public void MainMenu()
	{
		SceneManager.LoadScene(0);
	}
}
