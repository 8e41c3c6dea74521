using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

/*
*	Collecting game to teach people 
*	about pollution. 
*	Controls the management of the level select menu and its systems.
*/
public class LevelSelectMenuManager : MonoBehaviour 
{
	/*
	*	My Variables
	*/

	// Game Manager
	private GameObject GameManagerObject;

	// Level 1 Stars
	public GameObject Level1Star1;
	public GameObject Level1Star2;
	public GameObject Level1Star3;

	// Level 2 Stars
	public GameObject Level2Star1;
	public GameObject Level2Star2;
	public GameObject Level2Star3;

	// Level 3 Stars
	public GameObject Level3Star1;
	public GameObject Level3Star2;
	public GameObject Level3Star3;

	// High Score Displays for UI

	// High Score
	private int HighScore1;
	private int HighScore2;
	private int HighScore3;

	// High Score Stars
	private int HighScoreStars1;
	private int HighScoreStars2;
	private int HighScoreStars3;

	// UI Text
	public Text HighScoreText1;
	public Text HighScoreText2;
	public Text HighScoreText3;

	// Music and Sounds Prefs
	int Soundpref;


	/*
	*	Methods
	*/ 
	void Start () 
	{
		// Updates Sound Preferences
		Soundpref = PlayerPrefs.GetInt("SoundPref");
		// 1 means sound off and 0 means on. Other values keep the listener volume as it was.
		if (Soundpref == 1)
		{
			AudioListener.volume = 0;
		}
		else if (Soundpref == 0)
		{
			AudioListener.volume = 1;
		}

		// Handling for replay not showing no high score
		HighScore1 = PlayerPrefs.GetInt("Level1ScorePref", 0);
		// The 0 default covers levels never finished, which show no stars and a score of 0.
		HighScoreStars1 = PlayerPrefs.GetInt("Level1StarPref", 0);

		// Handling for replay not showing no high score
		HighScore2 = PlayerPrefs.GetInt("Level2ScorePref", 0);
		HighScoreStars2 = PlayerPrefs.GetInt("Level2StarPref", 0);

		// Handling for replay not showing no high score
		HighScore3 = PlayerPrefs.GetInt("Level3ScorePref", 0);
		HighScoreStars3 = PlayerPrefs.GetInt("Level3StarPref", 0);

		// Turns all the Star Icons Off to start the scene fresh
		// Level 1
		if(Level1Star1 != null)
		{
			// The null checks let a scene leave any star slot empty.
			DisplayOff(Level1Star1);
		}

		if(Level1Star2 != null)
		{
			DisplayOff(Level1Star2);
		}

		if(Level1Star3 != null)
		{
			DisplayOff(Level1Star3);
		}
			
		// Level 2
		if(Level2Star1 != null)
		{
			DisplayOff(Level2Star1);
		}

		if(Level2Star2 != null)
		{
			DisplayOff(Level2Star2);
		}

		if(Level2Star3 != null)
		{
			DisplayOff(Level2Star3);
		}

		// Level 3
		if(Level3Star1 != null)
		{
			DisplayOff(Level3Star1);
		}

		if(Level3Star2 != null)
		{
			DisplayOff(Level3Star2);
		}

		if(Level3Star3 != null)
		{
			DisplayOff(Level3Star3);
		}


		// World Select Star Displays

		// Level 1
		if(HighScoreStars1 == 1)
		{
			// A stored star count other than 1, 2 or 3 leaves all of that level's stars off.
			if(Level1Star1 != null)
			{
				Display(Level1Star1);
			}
		}

		else if (HighScoreStars1 == 2)
		{
			if(Level1Star1 != null)
			{
				Display(Level1Star1);
			}

			if(Level1Star2 != null)
			{
				Display(Level1Star2);
			}
		}

		else if (HighScoreStars1 == 3)
		{
			if(Level1Star1 != null)
			{
				Display(Level1Star1);
			}

			if(Level1Star2 != null)
			{
				Display(Level1Star2);
			}

			if(Level1Star3 != null)
			{
				Display(Level1Star3);
			}
		}

		// Level 2
		if(HighScoreStars2 == 1)
		{
			if(Level2Star1 != null)
			{
				Display(Level2Star1);
			}
		}

		else if (HighScoreStars2 == 2)
		{
			if(Level2Star1 != null)
			{
				Display(Level2Star1);
			}

			if(Level2Star2 != null)
			{
				Display(Level2Star2);
			}
		}

		else if (HighScoreStars2 == 3)
		{
			if(Level2Star1 != null)
			{
				Display(Level2Star1);
			}

			if(Level2Star2 != null)
			{
				Display(Level2Star2);
			}

			if(Level2Star3 != null)
			{
				Display(Level2Star3);
			}
		}

		// Level 3
		if(HighScoreStars3 == 1)
		{
			if(Level3Star1 != null)
			{
				Display(Level3Star1);
			}
		}

		else if (HighScoreStars3 == 2)
		{
			if(Level3Star1 != null)
			{
				Display(Level3Star1);
			}

			if(Level3Star2 != null)
			{
				Display(Level3Star2);
			}
		}

		else if (HighScoreStars3 == 3)
		{
			if(Level3Star1 != null)
			{
				Display(Level3Star1);
			}

			if(Level3Star2 != null)
			{
				Display(Level3Star2);
			}

			if(Level3Star3 != null)
			{
				Display(Level3Star3);
			}
		}
	}
	
	// Runs each frame
	void Update ()
	{
		// High scores for World Select UI
		HighScoreText1.text = "High Score: " + HighScore1;
		// These texts have no null check and must be assigned. Scores load once in Start, so a new
		// best shows on the next load of this scene.
		HighScoreText2.text = "High Score: " + HighScore2;
		HighScoreText3.text = "High Score: " + HighScore3;
	}


	// Displays the Icons if a level was beaten
	public void Display(GameObject Star)
	{
		Star.gameObject.SetActive(true);
	}

	// Turns Icons Off if a player has not beaten a level
	public void DisplayOff(GameObject Star)
	{
		Star.gameObject.SetActive(false);
	}
}
