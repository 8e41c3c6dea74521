using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

/*
*	Collecting game to teach people 
*	about pollution. 
*	Controls the management of the menu and its systems.
*/
public class MenuManager : MonoBehaviour 
{
	// Score and High Score
	public Text ScoreText;
	public Text HighScoreText;
	
	int score;
	int highScore;
	
	// Game Manager
	private GameObject GameManagerObject;

	// Star 1
	public GameObject Star1;

	// Star 2
	public GameObject Star2;

	// Star 3
	public GameObject Star3;


	// Music and Sounds Prefs
	public GameObject SoundCheck;
	/// <summary>
	/// A visible check mark means the setting is on (pref 0). A value of 1 hides it.
	/// </summary>
	public GameObject MusicCheck;

	int Soundpref;


	/* Methods */ 

	// Called first frame
	void Start () 
	{
		// Set Sound Preferences
		SetMusicAndSound();

		// Set controller position
		SetControllerPosition();

		// Set Win and Lose screens
		SetWinAndLoseScreens();

		// Set star for levels
		SetStarsForLevels();	
	}

	// SetMusicAndSoundPref
	void SetMusicAndSound()
	{
		// Sound Preferences
		Soundpref = PlayerPrefs.GetInt("SoundPref");
		if (Soundpref == 1)
		{
			AudioListener.volume = 0;
		}
		else if (Soundpref == 0)
		{
			AudioListener.volume = 1;
		}

		// Music and Sound Button Check Setter

		// music check
		int Musicpref = PlayerPrefs.GetInt("MusicPref");
		// SoundCheck is only handled inside this block, so it is expected to be assigned whenever
		// MusicCheck is.
		if(MusicCheck != null)
		{
			if(Musicpref == 0)
			{
				MusicCheck.gameObject.SetActive(true);
			}
			else if(Musicpref == 1)
			{
				MusicCheck.gameObject.SetActive(false);
			}
			
			Soundpref = PlayerPrefs.GetInt("SoundPref");

			if(Soundpref == 0)
			{
				SoundCheck.gameObject.SetActive(true);
			}
			else if(Soundpref == 1)
			{
				SoundCheck.gameObject.SetActive(false);
			}
		}
	}

	// SetControllerPosition
	void SetControllerPosition()
	{
		string joyStickPosition = PlayerPrefs.GetString("controlPref");
		// An unset key reads back as empty, so the first menu load stores "middle" for
		// GameManager's joystick placement.
		if (joyStickPosition.Equals(string.Empty))
		{
			PlayerPrefs.SetString("controlPref", "middle");
		}
	}

	// SetWinAndLoseScreens
	void SetWinAndLoseScreens()
	{
		// Scene Check
		string SceneName = SceneManager.GetActiveScene().name;

		// Scene name matches win screen or lose screen
		// Lose Screen
		if(SceneName == "Lose_Screen1")
		{
			// Scene names must match exactly. Lose screens fill only the last score, so their high
			// score text stays 0.
			score = PlayerPrefs.GetInt("Level1Score");
		}

		else if(SceneName == "Lose_Screen2")
		{
			score = PlayerPrefs.GetInt("Level2Score");
		}

		else if(SceneName == "Lose_Screen3")
		{
			score = PlayerPrefs.GetInt("Level3Score");
		}

		// Win Screen
		if(SceneName == "Win_Screen1")
		{
			// High Score
			highScore = PlayerPrefs.GetInt("Level1ScorePref");

			// Last attempt score
			score = PlayerPrefs.GetInt("Level1Score");

			// number of stars
			int resultStars =  PlayerPrefs.GetInt("ResultNumStars");
				
			// Sets high score stars/ number of stars player earned, if higher
			if (resultStars > PlayerPrefs.GetInt("Level1StarPref"))
			{
				// Repeats GameManager's keep-highest star update, so either write leaves the same
				// maximum.
				PlayerPrefs.SetInt("Level1StarPref", resultStars);
			}
		}

		else if(SceneName == "Win_Screen2")
		{
			// High Score
			highScore = PlayerPrefs.GetInt("Level2ScorePref");

			// Last attempt score
			score = PlayerPrefs.GetInt("Level2Score");

			// number of stars
			int resultStars =  PlayerPrefs.GetInt("ResultNumStars");
				
			// Sets high score stars/ number of stars player earned, if higher
			if (resultStars > PlayerPrefs.GetInt("Level2StarPref"))
			{
				PlayerPrefs.SetInt("Level2StarPref", resultStars);
			}
		}

		else if(SceneName == "Win_Screen3")
		{
			// High Score
			highScore = PlayerPrefs.GetInt("Level3ScorePref");

			// Last attempt score
			score = PlayerPrefs.GetInt("Level3Score");

			// number of stars
			int resultStars =  PlayerPrefs.GetInt("ResultNumStars");
				
			// Sets high score stars/ number of stars player earned, if higher
			if (resultStars > PlayerPrefs.GetInt("Level3StarPref"))
			{
				PlayerPrefs.SetInt("Level3StarPref", resultStars);
			}
		}
	}

	// SetStarsForLevels
	void SetStarsForLevels()
	{
		// Resets stars for scene
		// Star 1
		if(Star1 != null)
		{
			DisplayOff(Star1);
		}

		// Star 2
		if(Star2 != null)
		{
			DisplayOff(Star2);
		}

		// Star 3
		if(Star3 != null)
		{
			DisplayOff(Star3);
		}

		// Gets game manager object
		GameManagerObject = GameObject.Find("GameManager");

		// Update display based on player perferences

		// One star earned
		if(PlayerPrefs.GetInt("ResultNumStars") == 1)
		{
			// ResultNumStars is reset to 0 when a level starts. Any value other than 1 to 3 shows
			// no stars.
			if(Star1 != null)
			{
				Display(Star1);
			}
		}

		else if(PlayerPrefs.GetInt("ResultNumStars") == 2)
		{

			if(Star1 != null)
			{
				Display(Star1);
			}

			if(Star2 != null)
			{
				Display(Star2);
			}
		}

		else if(PlayerPrefs.GetInt("ResultNumStars") == 3)
		{
			if(Star1 != null)
			{
				Display(Star1);
			}

			if(Star2 != null)
			{
				Display(Star2);
			}

			if(Star3 != null)
			{
				Display(Star3);
			}
		}
	}

	// Runs each frame
	void Update ()
	{
		// High scores for Win/Lose Menus
		if(ScoreText != null)
		{
			// Rewritten every frame from values loaded once in Start.
			ScoreText.text = "Score\n " + score;	
		}

		if(HighScoreText != null)
		{
			HighScoreText.text = "High Score\n " + highScore;
		}
	}

	// Display result if player meets certain win conditions
	public void Display(GameObject Star)
	{
		Star.gameObject.SetActive(true);
	}

	// Turn off stars if player does not meet certain win conditions
	public void DisplayOff(GameObject Star)
	{
		Star.gameObject.SetActive(false);
	}
}
