using UnityEngine;

/// <summary>
/// The player: its score counts the seconds survived in this life; lives and the high score are
/// static, so they outlast a level reload.
/// </summary>
public class PlatformCharacterController : MonoBehaviour {

	public static int lives = 3;
	public static float highScore;
	public float score;

	// Update is called once per frame
	void Update () {
		score += Time.deltaTime;
	}
}
