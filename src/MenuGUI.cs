/*
 * Draws three menu buttons every GUI pass: controls, play and credits. The controls and credits
 * buttons each flip a bool and copy it onto a sprite overlay's renderer, first closing the other
 * overlay so at most one shows. Play loads the main level.
 */
using UnityEngine;

public class MenuGUI : MonoBehaviour {

    public GameObject  instructions, credits;

    public GUISkin playButtonSkin;
    public GUISkin controlsButtonSkin;
    public GUISkin creditsButtonSkin;
    public Texture texture;

    public bool displayInstructions;
    public bool displayCredits;

    public float buttonHeight = 225f;
    public float buttonWidth = 310f;

	// Use this for initialization
	void Start () {
        // Both overlays start hidden whatever the inspector flags hold, so a flag left true turns
        // false, and stays hidden, on the first click.
        instructions.GetComponent<SpriteRenderer>().enabled = false;
        credits.GetComponent<SpriteRenderer>().enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    void OnGUI()
    {
        GUI.skin = controlsButtonSkin;
        GUI.skin = creditsButtonSkin;
        GUI.skin = playButtonSkin;
        //Event action buttons if it is pressed
        if (GUI.Button(new Rect((Screen.width / 2.25f) - (buttonWidth / 4f), (Screen.height /1.5f ), buttonWidth, buttonHeight * 2), "", controlsButtonSkin.button))
        {
            // Credits is shut before instructions are toggled so the two overlays never show
            // together.
            if(displayCredits == true)
            {
                displayCredits = false;
                Credits();
            }
            
            ToggleDisplayInstructions();
            Instructions();
            if(displayInstructions == true)
            {
                GUI.depth = 0;
            }
        }
        if (GUI.Button(new Rect((Screen.width / 2.25f) - (buttonWidth / 4f) + (buttonWidth + 10), (Screen.height /1.5f ), buttonWidth, buttonHeight * 2), "", playButtonSkin.button))
        {
            //Start the game
            Application.LoadLevel("Main");
        }
        if (GUI.Button(new Rect((Screen.width / 2.25f) - (buttonWidth / 4f) + (buttonWidth * 2) + 20, (Screen.height /1.5f ), buttonWidth, buttonHeight * 2), "", creditsButtonSkin.button))
        {
            // Mirrors the controls button: instructions are closed first, then credits are
            // toggled.
            if (displayInstructions == true)
            {
                displayInstructions = false;
                Instructions();
            }
            ToggleDisplayCredits();
            Credits();
            if (displayCredits == true)
            {
                GUI.depth = 0;
            }
        }
    }

    void ToggleDisplayInstructions()
    {
        displayInstructions = !displayInstructions;
    }
    void Instructions()
    {
        instructions.GetComponent<SpriteRenderer>().enabled = displayInstructions;
    }
    void ToggleDisplayCredits()
    {
        displayCredits = !displayCredits;
    }
    void Credits()
    {
        credits.GetComponent<SpriteRenderer>().enabled = displayCredits;
    }
}
