using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/**
 * Script for pause button
**/
public class PauseButton : MonoBehaviour 
{
	// Pause overlay
	public Canvas PauseOverlay;

	// Pause Checker
	public bool isPaused;

	// Restart Button
	public GameObject RestartButton;

	// Main Menu Button
	public GameObject MainMenuButton;

	// initializer
	void Start()
	{
		isPaused = false;
		DisplayOff(PauseOverlay);
		// timeScale is global and survives scene loads, so each scene resets it in case the last
		// one was left while paused.
		Time.timeScale = 1;
	}

	// If button is pressed
	public void ButtonPress()
	{
		if(!isPaused)
		{
			// Zero timeScale halts WaitForSeconds timers, including the countdown, and GameManager
			// mutes audio while it stays 0.
			Time.timeScale = 0;
			isPaused = true;
			DisplayOn(PauseOverlay);
		}

		else if(isPaused)
		{
			Time.timeScale = 1;
			isPaused = false;
			DisplayOff(PauseOverlay);
		}
	}

	// Make Overlay Invisible
	public void DisplayOff(Canvas Overlay)
	{
		Overlay.gameObject.SetActive(false);
	}

	// Make Overlay visible
	public void DisplayOn(Canvas Overlay)
	{
		Overlay.gameObject.SetActive(true);
	}
}
