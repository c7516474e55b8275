using UnityEngine;

/// <summary>
/// Loads the ten-entry score table from PlayerPrefs, inserts the last run's high score, shows it
/// through the SpotFill spots and saves it back.
/// </summary>
public class HighScoreManager : MonoBehaviour {

    //this will store the go for each scorespot(this will be populated via the editor)
    public GameObject[] spots;
    //these are the scores of our "High Scores" each score correlates to the one ahead of it in the list
    float[] scores;
    //these are the names of our "High Score Table" through the game, make sure they are in 
    //the same order as the scores array
    string[] names;

    //this will store the reference to the "player" so that a new name can be input to that spot
    int playerRef = -1;

    void Start()
    {
        // Sizes are fixed at 10, matching the Spot1 to Spot10 keys; spots must hold at least 10
        // entries or the fill loop throws.
        scores = new float[10];
        names = new string[10];

        //initialize player prefs for names and scores if this is the first run test
        if (PlayerPrefs.GetString("Spot1Name") == string.Empty)
        {
            //first run: store some defaults
            PlayerPrefs.SetString("Spot1Name", "Dave");
            PlayerPrefs.SetString("Spot2Name", "Leanne");
            PlayerPrefs.SetString("Spot3Name", "Keith");
            PlayerPrefs.SetString("Spot4Name", "Sheila");
            PlayerPrefs.SetString("Spot5Name", "Will");
            PlayerPrefs.SetString("Spot6Name", "Melvin");
            PlayerPrefs.SetString("Spot7Name", "Phil");
            PlayerPrefs.SetString("Spot8Name", "Edna");
            PlayerPrefs.SetString("Spot9Name", "John");
            PlayerPrefs.SetString("Spot10Name", "Gloria");
            //score defaults
            PlayerPrefs.SetInt("Spot1Score", 10000);
            PlayerPrefs.SetInt("Spot2Score", 7000);
            PlayerPrefs.SetInt("Spot3Score", 5000);
            PlayerPrefs.SetInt("Spot4Score", 4000);
            PlayerPrefs.SetInt("Spot5Score", 3000);
            PlayerPrefs.SetInt("Spot6Score", 1000);
            PlayerPrefs.SetInt("Spot7Score", 800);
            PlayerPrefs.SetInt("Spot8Score", 600);
            PlayerPrefs.SetInt("Spot9Score", 200);
            PlayerPrefs.SetInt("Spot10Score", 100);
        }

        //read the names from the player prefs...
        names[0] = PlayerPrefs.GetString("Spot1Name");
        names[1] = PlayerPrefs.GetString("Spot2Name");
        names[2] = PlayerPrefs.GetString("Spot3Name");
        names[3] = PlayerPrefs.GetString("Spot4Name");
        names[4] = PlayerPrefs.GetString("Spot5Name");
        names[5] = PlayerPrefs.GetString("Spot6Name");
        names[6] = PlayerPrefs.GetString("Spot7Name");
        names[7] = PlayerPrefs.GetString("Spot8Name");
        names[8] = PlayerPrefs.GetString("Spot9Name");
        names[9] = PlayerPrefs.GetString("Spot10Name");
        //read in the scores from storage
        scores[0] = PlayerPrefs.GetInt("Spot1Score");
        scores[1] = PlayerPrefs.GetInt("Spot2Score");
        scores[2] = PlayerPrefs.GetInt("Spot3Score");
        scores[3] = PlayerPrefs.GetInt("Spot4Score");
        scores[4] = PlayerPrefs.GetInt("Spot5Score");
        scores[5] = PlayerPrefs.GetInt("Spot6Score");
        scores[6] = PlayerPrefs.GetInt("Spot7Score");
        scores[7] = PlayerPrefs.GetInt("Spot8Score");
        scores[8] = PlayerPrefs.GetInt("Spot9Score");
        scores[9] = PlayerPrefs.GetInt("Spot10Score");

        //%HIGH SCORE RELATED%
        //add the score of the player who just ran
        if(PlatformCharacterController.highScore >= scores[9])
        {
            scores[9] = PlatformCharacterController.highScore;
            names[9] = "Player";
            // After the sort, the "Player" entry moves up to its rank, so its index has to be
            // searched for again.
            BubbleSort();
            //find the new reference
            for(int i = 0; i < names.Length; i++)
            {
                // A stored "Player" row from an earlier run can be there too, so the score must
                // match as well; an older equal score ranks above, so the last match is this run's.
                if(names[i] == "Player" && scores[i] == PlatformCharacterController.highScore)
                {
                    playerRef = i;
                }
            }
        }
        //the table has taken this game, so the next game starts with full lives and no score
        PlatformCharacterController.lives = 3;
        PlatformCharacterController.highScore = 0;

        //fill in the blanks for every "SpotFill" script on the Level
        //loop through the spots
        for(int i = 0; i < names.Length; i++)
        {
            //for each script found, fill in the blanks
            spots[i].GetComponent<SpotFill>().Fill(names[i], Mathf.FloorToInt(scores[i]));
        }

        //if the player has a score replacing any of the entries, then
        //allow them to add their name to it
        if(playerRef >= 0)
        {
            //allow the player to type
            spots[playerRef].GetComponent<SpotFill>().BeginTypingName();
        }

        //%END HIGH SCORE RELATED%

        //save the high score table to disk
        //store new values
        PlayerPrefs.SetString("Spot1Name", names[0]);
        PlayerPrefs.SetString("Spot2Name", names[1]);
        PlayerPrefs.SetString("Spot3Name", names[2]);
        PlayerPrefs.SetString("Spot4Name", names[3]);
        PlayerPrefs.SetString("Spot5Name", names[4]);
        PlayerPrefs.SetString("Spot6Name", names[5]);
        PlayerPrefs.SetString("Spot7Name", names[6]);
        PlayerPrefs.SetString("Spot8Name", names[7]);
        PlayerPrefs.SetString("Spot9Name", names[8]);
        PlayerPrefs.SetString("Spot10Name", names[9]);
        //scores
        PlayerPrefs.SetInt("Spot1Score", (int)(scores[0]));
        PlayerPrefs.SetInt("Spot2Score", (int)(scores[1]));
        PlayerPrefs.SetInt("Spot3Score", (int)(scores[2]));
        PlayerPrefs.SetInt("Spot4Score", (int)(scores[3]));
        PlayerPrefs.SetInt("Spot5Score", (int)(scores[4]));
        PlayerPrefs.SetInt("Spot6Score", (int)(scores[5]));
        PlayerPrefs.SetInt("Spot7Score", (int)(scores[6]));
        PlayerPrefs.SetInt("Spot8Score", (int)(scores[7]));
        PlayerPrefs.SetInt("Spot9Score", (int)(scores[8]));
        PlayerPrefs.SetInt("Spot10Score", (int)(scores[9]));
    }

    //stores the name typed into the player's spot in the saved table whenever it changes
    void Update ()
    {
        if(playerRef >= 0 && names[playerRef] != spots[playerRef].GetComponent<SpotFill>().Name.text)
        {
            names[playerRef] = spots[playerRef].GetComponent<SpotFill>().Name.text;
            PlayerPrefs.SetString("Spot" + (playerRef + 1) + "Name", names[playerRef]);
        }
	}

    //the actual sorting algorithm
    void BubbleSort()
    {
        // Sorts scores in descending order and moves names with them; each pass shrinks n by one
        // because the smallest value has already sunk to the end.
        bool swapped;
        int n = scores.Length;
        do
        {
            swapped = false;
            n -= 1;
            for(int i = 0; i < n; i++)
            {
                if(scores[i] < scores[i + 1])
                {
                    swap(i, i + 1);
                    swapped = true;
                }
            }
        } while (swapped);
    }

    //helper function for the sorting algorithm
    void swap(int first, int second)
    {
        string tempName = names[first];
        names[first] = names[second];
        names[second] = tempName;

        // The score is held as an int during the swap, so any fraction is dropped.
        int temp = (int)scores[first];
        scores[first] = scores[second];
        scores[second] = temp;
    }
}
