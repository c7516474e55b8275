using UnityEngine;

public class SpotFill : MonoBehaviour {

    //if player has new highscore, then only their slot accepts typed input
    public GUIText Name, Score;
    bool typing = false;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(typing == true)
        {
            // Handles every character typed this frame: backspace deletes, Enter or Return stops
            // typing, anything else is appended.
            char[] chars = Input.inputString.ToCharArray();
            foreach (char c in chars)
            {
                if (c == "\b"[0])
                {
                    // Backspace on an empty name does nothing.
                    if (Name.text.Length != 0)
                    {
                        Name.text = Name.text.Substring(0, Name.text.Length - 1);
                    }

                }
                else
                {
                    if (c == "\n"[0] || c == "\r"[0])
                    {
                        typing = false;
                    }
                    else
                    {
                        Name.text += c;
                    }

                }
            }
        }
	}

    //take a name and a score and assign it to this spotfill set
    public void Fill(string name_, int score_)
    {
        Name.text = name_;
        Score.text = "" + score_;
    }

    //when called it will start acting for player to type in their name
    public void BeginTypingName()
    {
        typing = true;
    }
}
