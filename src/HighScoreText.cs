using UnityEngine;

public class HighScoreText : MonoBehaviour
{
    public GUIText highScore;
	// Use this for initialization
	void Awake ()
    {
        // Shows the static high score as text as soon as the object wakes.
        highScore.text = "" + PlatformCharacterController.highScore;
	}
}
