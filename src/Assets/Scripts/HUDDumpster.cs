using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
 * Script that controls the HUD dumpster 
**/ 

public class HUDDumpster : MonoBehaviour 
{
	// Private data members

	private GameManager gameManager;	// reference to game manager
    private int debrisRemaining;        // debris remaining
    /// <summary>
    /// A double so the percentage divides in floating point. It is read in Start, after
    /// GameManager's Awake has counted the debris.
    /// </summary>
    private double startingNumDebris;   // double value of debris at start

	// public Game Objects

	public GameObject Debris10Percent;
	/// <summary>
	/// Stage images are switched on in order and never switched off again, so the dumpster fills up
	/// cumulatively.
	/// </summary>
	public GameObject Debris20Percent;
	public GameObject Debris30Percent;
	public GameObject Debris40Percent;
	public GameObject Debris50Percent;
	public GameObject Debris60Percent;
	public GameObject Debris70Percent;
	public GameObject Debris80Percent;
	public GameObject Debris90Percent;
    public GameObject Debris100Percent;
    /// <summary>
    /// Flashes for 0.25 s each time a new stage image turns on.
    /// </summary>
    public GameObject dumpsterGlow;

    // playCount
    int playCount;

	// Use this for initialization
	void Start () 
	{
		// finds reference to Game Manager gameObject
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
			
        // starting debris is debris remaining at start
        startingNumDebris = gameManager.DebrisToCollect;

        // debris at start is debris remaining
        debrisRemaining = (int)startingNumDebris;

		// Turn off all images on scene start up
        DisplayOff(dumpsterGlow);
		DisplayOff(Debris10Percent);
		DisplayOff(Debris20Percent);
		DisplayOff(Debris30Percent);
		DisplayOff(Debris40Percent);
		DisplayOff(Debris50Percent);
		DisplayOff(Debris60Percent);
		DisplayOff(Debris70Percent);
		DisplayOff(Debris80Percent);
		DisplayOff(Debris90Percent);
        DisplayOff(Debris100Percent);
	}
	
	// Update is called once per frame
	void Update () 
	{
        // debris to collect is equal to game manager debris to collect
        debrisRemaining = gameManager.DebrisToCollect;
        
        // updates dumpster HUD as debris is collected
        UpdateDebrisPercentage();
	}

	// Updates with image with the percentage of debris collected
    void UpdateDebrisPercentage()
	{
        // if no debris is left to collect, player wins
        if(debrisRemaining <= 0)
        {
            // updates current scene high score
            gameManager.CheckAndUpdateHighScore();
            
            // coroutine for win screen
            gameManager.StartCoroutine ("LoadWinScreen");
        }
        else
        {
        // percentage of debris to collect 
        double percentage = debrisRemaining / startingNumDebris;

		// if percentage is 0, display 100%
        if ( percentage <= 0 && ( playCount == 9 ))
        {
            // playCount is the number of stages already shown, and each branch matches only its
            // own count, so stages appear strictly in order, at most one per frame. A drop from 30
            // to 10 left (0.33) shows 10% through 60% on successive frames, then stops, since 70%
            // needs 0.3 or less.
            Display(Debris100Percent);
            
            // coroutines to light up HUD dumpster
            StartCoroutine( "LightUpHUDDumpster" );
                                                                      
            // Advancing playCount is what moves the chain on to the next stage.
            playCount++;
        }

		// if percentage of debris to collect is 10%, display 90%
        else if ( percentage <= 0.1 && ( playCount == 8 ))
        {
            Display(Debris90Percent);
                                                                       
            // coroutines to light up HUD dumpster
            StartCoroutine( "LightUpHUDDumpster" );
                                                                      
            playCount++;
        }

		// if percentage of debris to collect is 20%, display 80%
        else if ( percentage <= 0.2 && ( playCount == 7 ))
        {
            Display(Debris80Percent);
                                                                       
            // coroutines to light up HUD dumpster
            StartCoroutine( "LightUpHUDDumpster" );
                                                                      
            playCount++;
        }

		// if percentage of debris to collect is 30%, display 70%
        else if ( percentage <= 0.3 && ( playCount == 6 ))
        {
            Display(Debris70Percent);
                                                                       
            // coroutines to light up HUD dumpster
            StartCoroutine( "LightUpHUDDumpster" );
                                                                      
            playCount++;
        }

		// if percentage of debris to collect is 40%, display 60%
        else if ( percentage <= 0.4 && ( playCount == 5))
        {
            Display(Debris60Percent);
                                                                       
            // coroutines to light up HUD dumpster
            StartCoroutine( "LightUpHUDDumpster" );
                                                                      
            playCount++;
        }

		// if percentage of debris to collect is 50%, display 50%
        else if ( percentage <= 0.5 && ( playCount == 4 ))
        {
            Display(Debris50Percent);
                                                                       
            // coroutines to light up HUD dumpster
            StartCoroutine( "LightUpHUDDumpster" );
                                                                      
            playCount++;
        }

		// if percentage of debris to collect is 60%, display 40%
        else if ( percentage <= 0.6 && ( playCount == 3 ))
        {
            Display(Debris40Percent);
                                                                       
            // coroutines to light up HUD dumpster
            StartCoroutine( "LightUpHUDDumpster" );
                                                                      
            playCount++;
        }

		// if percentage of debris to collect is 70%, display 30%
        else if ( percentage <= 0.7 && ( playCount == 2 ))
        {
            Display(Debris30Percent);
                                                                       
            // coroutines to light up HUD dumpster
            StartCoroutine( "LightUpHUDDumpster" );
                                                                      
            playCount++;
        }

		// if percentage of debris to collect is 80%, display 20%
        else if ( percentage <= 0.8 && ( playCount == 1 ))
        {
            Display(Debris20Percent);
                                                                       
            // coroutines to light up HUD dumpster
            StartCoroutine( "LightUpHUDDumpster" );
                                                                    
            playCount++;
        }

		// if percentage of debris to collect is 90%, display 10%
        else if ( percentage <= 0.9 && ( playCount == 0 ))
        {
            // The fraction tested is debris still left, so 27 of 30 left (0.9) shows the 10%
            // image.
            Display(Debris10Percent);
                                                                       
            // coroutines to light up HUD dumpster
            StartCoroutine( "LightUpHUDDumpster" );
                                                                      
            playCount++;
        }
        }
    }

	// Coroutine to light up the HUD dumpster when debris is collected 
    IEnumerator LightUpHUDDumpster()
    {
        // Uses scaled time, so the glow stays on while the game is paused.
        Display(dumpsterGlow);
        yield return new WaitForSeconds(0.25f);
        DisplayOff(dumpsterGlow);
    }

	// Displays the glow around the HUD dumpster and updates percentage  
    public void Display(GameObject debrisPercentage)
	{
        // Raises an error if the passed slot was left unassigned in the inspector.
        debrisPercentage.gameObject.SetActive(true);
	}

	// Turns off glow around the HUD dumpster  
	public void DisplayOff(GameObject debrisPercentage)
	{
        debrisPercentage.gameObject.SetActive(false);
	}
}
