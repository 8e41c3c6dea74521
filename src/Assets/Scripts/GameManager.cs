using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/*
*	Collecting game to teach people 
*	about pollution. 
*	Controls the management of the game and its systems.
*/
public class GameManager : MonoBehaviour
{
	/*
	*	
	*	My Constants
	*
	*/

	// The Set Starting Time of the game (Editor Variables)
	public int StartTimeMinutes = 1;
	public int StartTimeSeconds = 20;


	// Win/Lose Thresholds (Editor Variables)
	public int DebrisLeftFor1Star = 1;
	/// <summary>
	/// These are upper bounds on debris left. UpdateResultStars checks 1, 2, then 3 stars and keeps
	/// the highest met, so with 1/2/3 leaving 2 pieces gives 3 stars.
	/// </summary>
	public int DebrisLeftFor2Stars = 2;
	public int DebrisLeftFor3Stars = 3;

	// Positions of control 
	private Vector3 leftPosition = new Vector3( -124f, 10f, 0f );
	/// <summary>
	/// Anchored positions for the joystick RectTransform, in UI units, picked by the "controlPref"
	/// string.
	/// </summary>
	private Vector3 middlePosition = new Vector3( 123f, 10f, 0f );
	private Vector3 rightPosition = new Vector3( 370f, 10f, 0f );

	/*
	*	
	*	My Variables
	*
	*/

	// Counts/ keeps track of how much debris is still left to collect
	[HideInInspector]
	public int DebrisToCollect;

	// Debris count at the start ( For Percentage HUD )
	[HideInInspector]
	public double StartingDebrisNum = 0;

	// Debris count in the scene at the start
	[HideInInspector]
	public int debrisExistNum;

	// Timer ( Minutes:Seconds )
	public int SecondsLeft;
	/// <summary>
	/// Only the Timer coroutine counts these down. In the last five seconds the timer text pulses
	/// from white toward (0.85, 0.18, 0.18) and back about once a second (PingPong period 2 at 1.97
	/// per second).
	/// </summary>
	public int MinutesLeft;

	// Player's Score
	public int PlayerScore = 0;

	// Screen names to be loaded
	public string LoseScreen;
	public string WinScreen;

	// Sound Clips
	public AudioClip TimerSound;

	// Number of stars
	[HideInInspector]
	public int NumberofStars;

	// Game Manager
	public static GameManager gameManagerSingleton;
	/// <summary>
	/// MusicPref is read once at Start, while SoundPref is re-read every frame. For both, 1 means
	/// off and 0 means on.
	/// </summary>
	int Musicpref;
	int Soundpref;

	// Music Player
	private AudioSource MusicPlayer;

	// Sound Controller
	private AudioSource SoundPlayer;

	// Debris Within Scene
	private GameObject[]  debrisInScene;

	// Life Checker
	private bool hasLoadedResultScreen;

	// Set Controller Position
	private string controlPref;

	// Joystick, for changing position in scene
	private GameObject joystick;

	// Timer GameObject for Warning Beep
	private GameObject timerText;

	// Color Lerp
	private float colorLerpTimer;


	/*
	*	Methods
	*/

	// Initializes object data
	void Awake()
	{
		// Counted in Awake so DebrisToCollect is set before any Start runs. HUDDumpster reads it
		// in its own Start.
		debrisInScene = GameObject.FindGameObjectsWithTag ("Debris");
		debrisExistNum =  debrisInScene.Length;
		// Kept as a double so GetDebrisPercentage divides in floating point, not integers.
		StartingDebrisNum = debrisExistNum;
		DebrisToCollect = debrisExistNum;
		// Clears the shared star result, so a result screen shows 0 stars unless this run earns
		// some.
		PlayerPrefs.SetInt("ResultNumStars", 0);
	}
	// Begins the game, called when the object becomes enabled and active
	void Start()
	{

		// Initializes the life checker
		hasLoadedResultScreen = false;

		// Adjust music and Sounds
		InitializeMusicAndSounds();

		// Set Timer to start time

		// set timer min to start time
		MinutesLeft = StartTimeMinutes;

		// set timer sec to start time
		SecondsLeft = StartTimeSeconds;

		// use coroutine to start the timer
		StartCoroutine("Timer");

		// score starts at zero
		PlayerScore = 0;

		// Timer for warning beep
		timerText = GameObject.Find("TimerText");

		// Sets position of controls
		SetJoystickPosition();
	}

	// Updates once per frame, called on all objects right before rendering
	void Update()
	{
		// Update Music and Sounds
		UpdateMusicAndSounds();

		// Warning if less than 5 seconds left on timer
		if(SecondsLeft <= 5 && SecondsLeft > 0 &&  MinutesLeft == 0)
		{

			// Creating a PingPong function for lerp calculating
			float lerpCalculate = Mathf.PingPong(colorLerpTimer, 1);

			// Reference warning-text object
			timerText.GetComponent<Text>().color = new Color (1 - (.15f * lerpCalculate), 1 - (.82f * lerpCalculate), 1 - (.82f * lerpCalculate), 1);

			// Causes color to lerp faster
			colorLerpTimer += ( Time.deltaTime * 1.97f );

		}
	}


	// Initialize the music and SFX
	private void InitializeMusicAndSounds()
	{

		// Sound player on this object
		SoundPlayer = gameObject.GetComponent<AudioSource>();

		// Ignores the volume of the audio listener
		SoundPlayer.ignoreListenerVolume = true;


		// Music player object in the scene
		MusicPlayer = GameObject.Find("MusicPlayer").GetComponent<AudioSource>();

		// Start playing the music
		MusicPlayer.Play();

		// Ignores the volume of the audio listener
		MusicPlayer.ignoreListenerVolume = true;

		// Initialize music preferences

		// Music preference
		Musicpref = PlayerPrefs.GetInt("MusicPref");
		// MusicPlayer ignores AudioListener.volume, so music is switched only through mute. Values
		// other than 0 or 1 leave it unchanged.
		if (Musicpref == 1)
		{
			MusicPlayer.mute = true;
		}
		else if (Musicpref == 0)
		{
			MusicPlayer.mute = false;
		}

		// Sound preference
		Soundpref = PlayerPrefs.GetInt("SoundPref");
		// The sound setting works through AudioListener.volume, which both sources here ignore, so
		// it only reaches other audio in the scene.
		if (Soundpref == 1)
		{
			AudioListener.volume = 0;
		}
		else if (Soundpref == 0)
		{
			AudioListener.volume = 1;
		}
	}

	// Set player joystick position
	private void SetJoystickPosition()
	{
		// Set a joystick preference on game start
		controlPref = PlayerPrefs.GetString("controlPref");

		// Gets joystick object
		joystick = GameObject.Find("Joystick");

		// Left
		if (controlPref.Equals("left"))
		{
			// An empty or unrecognised "controlPref" matches none of these branches and leaves the
			// joystick where the scene placed it.
			joystick.GetComponent<RectTransform>().anchoredPosition = leftPosition;
		}

		// Middle
		if (controlPref.Equals("middle"))
		{
			joystick.GetComponent<RectTransform>().anchoredPosition = middlePosition;
		}

		// Right
		if (controlPref.Equals("right"))
		{
			joystick.GetComponent<RectTransform>().anchoredPosition = rightPosition;
		}
	}

	// Updates music and sound preferences if changed in settings
	private void UpdateMusicAndSounds()
	{

		// Music and SFX turned down if game is paused
		if (Time.timeScale == 0)
		{
			// audio listener
			AudioListener.volume = 0;

			// music player
			MusicPlayer.mute = true;
		}

		// Only updates music and SFX when game is unpaused
		else if (Time.timeScale == 1)
		{

			// Update music
			if (Musicpref == 1)
			{
				// Reached only when timeScale is exactly 1, and it undoes the mute applied while
				// paused. Any other non-zero scale leaves audio as it was.
				MusicPlayer.mute = true;
			}
			else if (Musicpref == 0)
			{
				MusicPlayer.mute = false;
			}

			// Update Sounds
			Soundpref = PlayerPrefs.GetInt("SoundPref");
			// Re-read every frame so a settings change takes effect without reloading the scene.
			if (Soundpref == 1)
			{
				AudioListener.volume = 0;
			}
			else if (Soundpref == 0)
			{
				AudioListener.volume = 1;
			}

		}
	}


	// Sound handle
	public void Play(AudioClip sound)
	{
		if (sound != null)
		{
			SoundPlayer.Play();
		}
	}


	// Sequential Methods
	// Second, minute countdown for timer
	IEnumerator Timer()
	{
		// WaitForSeconds uses scaled time, so the countdown stops while timeScale is 0. The
		// coroutine restarts itself after each tick instead of looping.
		yield return new WaitForSeconds(1.0f);
		// Holds at zero so the counter never goes negative after 0:00.
		if(SecondsLeft != 0)
		{
			--SecondsLeft;
		}

		// If the player collects all their debris before time is up
		if(debrisExistNum <= 0 && !hasLoadedResultScreen)
		{
			// Check if the player's score is a new high score
			CheckAndUpdateHighScore();

			// Load WinScreen
			StartCoroutine ("LoadWinScreen");
		}

		// Play Sound every time it ticks down to 5 seconds on the timer
		if (SecondsLeft == 5 && MinutesLeft == 0)
		{
			// Fires once, on the tick that reaches 0:05, because every tick changes SecondsLeft.
			Play( TimerSound );
		}

		// Seconds==0
		if(SecondsLeft == 0)
		{
			// Check for a Win or Lose Screen
			if(MinutesLeft == 0 && !hasLoadedResultScreen)
			{
				// Checks if level/life is complete
				if(DebrisToCollect <= DebrisLeftFor1Star)
				{
					// Check if the player's score is a new high score
					CheckAndUpdateHighScore();

					//If player completes the level, load WinScreen scene
					StartCoroutine ("LoadWinScreen");
				}
				else
				{
					// Check if the player's score is a new high score
					CheckAndUpdateHighScore();

					// If proper amount of debris is not collected, load LoseScreen scene
					StartCoroutine ("LoadLoseScreen");
				}
			}

			// Rollover happens on the same tick that reached zero, so 1:01 becomes 0:59. A 1:20
			// start therefore reaches 0:00 after 79 ticks.
			if(MinutesLeft != 0)
			{
				SecondsLeft = 59;
				--MinutesLeft;
			}
		}

		// Start Coroutine Again
		StartCoroutine("Timer");
	}

	// Gets percentage of debris collected
	public double GetDebrisPercentage()
	{
		// Share collected as a percentage. For example, 30 at start with 12 left gives (1 - 0.4) *
		// 100 = 60. With zero debris at start the result is not a finite number.
		return ( 1 - (DebrisToCollect / StartingDebrisNum ) ) * 100;
	}

	// Load Lose Screen
	public IEnumerator LoadLoseScreen()
	{
		// Prevents Multiple Loses
		hasLoadedResultScreen = true;

		// Give the player a slight break before losing
		yield return new WaitForSeconds(1.0f);

		// The player fails and loses the game
		SceneManager.LoadScene(LoseScreen);
	}

	// Load Win Screen
	public IEnumerator LoadWinScreen()
	{
		//Prevents Multiple Wins
		hasLoadedResultScreen = true;

		//Give the player a .1 second break before winning
		yield return new WaitForSeconds(.1f);

		// Loads WinScreen
		SceneManager.LoadScene(WinScreen);
	}

	// Updates High Scores in Win Menu
	public void CheckAndUpdateHighScore()
	{
		// Gets Current Scene
		string SceneName = SceneManager.GetActiveScene().name;

		// Update the win menu Star display based on the current level star
		UpdateResultStars();

		// If loaded Level = Level1
		if (SceneName == "Level1")
		{

			// Gets Highest High Score if there is one, if not make default 0
			int highScorePreference = PlayerPrefs.GetInt("Level1ScorePref");

			// Gets Highest High Scroe Stars if there is one, if not make default 0
			int highScoreStarPreference = PlayerPrefs.GetInt("Level1StarPref");

			// Set/Save star highest star preference
			if (NumberofStars > highScoreStarPreference)
			{
				// UpdateResultStars runs first, so NumberofStars is current here. Best stars and
				// best score only ever grow, and "Level1Score" holds the last attempt. The menu
				// scripts read these same key names.
				PlayerPrefs.SetInt("Level1StarPref", NumberofStars);
			}

			// Set/Save High Score Preference if the current score is higher
			if(PlayerScore > highScorePreference)
			{
				PlayerPrefs.SetInt("Level1ScorePref", PlayerScore);
			}

			// Set/Save Last Score Attempt
			PlayerPrefs.SetInt("Level1Score", PlayerScore);
		}

		// If loaded Level = Level2
		else if (SceneName == "Level2")
		{

			// Gets Highest High Score if there is one, if not make default 0
			int highScorePreference = PlayerPrefs.GetInt("Level2ScorePref");

			// Gets Highest High Scroe Stars if there is one, if not make default 0
			int highScoreStarPreference = PlayerPrefs.GetInt("Level2StarPref");

			// Set/Save star highest star preference
			if (NumberofStars > highScoreStarPreference)
			{
				// Same pattern per level. A scene named other than Level1 to Level3 saves nothing
				// here beyond ResultNumStars.
				PlayerPrefs.SetInt("Level2StarPref", NumberofStars);
			}

			// Set/Save High Score Preference if the current score is higher
			if(PlayerScore > highScorePreference)
			{
				PlayerPrefs.SetInt("Level2ScorePref", PlayerScore);
			}

			// Set/Save Last Score Attempt
			PlayerPrefs.SetInt("Level2Score", PlayerScore);
		}

		// If loaded Level = Level3
		else if (SceneName == "Level3")
		{

			// Gets Highest High Score if there is one, if not make default 0
			int highScorePreference = PlayerPrefs.GetInt("Level3ScorePref");

			// Gets Highest High Scroe Stars if there is one, if not make default 0
			int highScoreStarPreference = PlayerPrefs.GetInt("Level3StarPref");

			// Set/Save star highest star preference if the current stars are higher
			if (NumberofStars > highScoreStarPreference)
			{
				PlayerPrefs.SetInt("Level3StarPref", NumberofStars);
			}

			// Set/Save High Score Preference if the current score is higher
			if(PlayerScore > highScorePreference)
			{
				PlayerPrefs.SetInt("Level3ScorePref", PlayerScore);
			}

			// Set/Save Last Score Attempt
			PlayerPrefs.SetInt("Level3Score", PlayerScore);
		}
	}

	// Updates Win/LoseMenu
	private void UpdateResultStars()
	{
		// 1 Star
		if(DebrisToCollect <= DebrisLeftFor1Star && NumberofStars < 1)
		{
			// Each tier only raises NumberofStars, so the result is the highest tier met, and
			// repeated calls never lower it.
			NumberofStars = 1;
			// "ResultNumStars" is shared by all levels. The result screens read it after the scene
			// change.
			PlayerPrefs.SetInt("ResultNumStars", NumberofStars);
		}

		// 2 Stars
		if(DebrisToCollect <= DebrisLeftFor2Stars && NumberofStars < 2)
		{
			NumberofStars = 2;
			PlayerPrefs.SetInt("ResultNumStars", NumberofStars);
		}

		// 3 Stars
		if(DebrisToCollect <= DebrisLeftFor3Stars && NumberofStars < 3)
		{
			NumberofStars = 3;
			PlayerPrefs.SetInt("ResultNumStars", NumberofStars);
		}
	}
}
