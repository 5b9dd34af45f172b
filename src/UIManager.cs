using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the score for the current scene; it starts again at zero when a scene loads.
/// </summary>
public class UIManager : MonoBehaviour
{
    //Declare a score type int.
    private int score;
    /// <summary>
    /// Needs an assigned Text or IncrementScore fails.
    /// </summary>
    public Text ScoreText;
	
    public void IncrementScore()
    {
        //Raises score by 1
        score++;
	//Changes the score on the UI to the text and adds the score on the end of it, to the integer.
        ScoreText.text = "Score: " + score;
    }
}
