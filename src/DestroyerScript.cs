/*
 * Acts as a kill zone for anything entering its 2D trigger: the player spends one of the shared
 * static lives and reloads the main level, pushing its score into the static high score, while
 * other objects are recycled, left alone or destroyed.
 */
using UnityEngine;

public class DestroyerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Player")
        {
			PlatformCharacterController.lives -= 1;

            Debug.Log("Score was: " + other.gameObject.GetComponent<PlatformCharacterController>().score);
            Debug.Log("Current High Score: " + PlatformCharacterController.highScore);
            // highScore is static, so it survives level reloads; it only ever rises here, so a
            // weaker run leaves it unchanged.
            if(PlatformCharacterController.highScore < other.gameObject.GetComponent<PlatformCharacterController>().score)
            {
                Debug.Log("High Score has been Passed!");
                PlatformCharacterController.highScore = other.gameObject.GetComponent<PlatformCharacterController>().score;
            }
            Debug.Log("New Current High Score: " + PlatformCharacterController.highScore);
            Application.LoadLevel("Main");

			// With no lives left, highScore is floored to a whole number and the high-score scene
			// is loaded instead.
			if(PlatformCharacterController.lives <= 0 )
			{
                PlatformCharacterController.highScore = Mathf.FloorToInt(PlatformCharacterController.highScore);
				Application.LoadLevel("High Score");
			}
		}
        else if(other.tag == "DoNotDestroy")
        {
            other.isTrigger = true;
        }
        else if (other.tag == "BackgroundSky")
        {
            other.gameObject.transform.Translate(new Vector3(0f, 32.4f, 0f));
        }
		else
		{
			Destroy(other.gameObject);
		}
	}
}
