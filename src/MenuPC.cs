/*
 * Drives a keyboard or controller main menu. Update keeps an index into listOfTexts, moves it with
 * the vertical axis at most once every 0.2 seconds and lines the arrow up with the chosen text.
 * Submit passes the index to ManageList, where 0 starts the fade into the PC game scene, 1 and 2
 * toggle the info and stats overlays, 3 toggles sound and 4 quits. Stats come from
 * GameControl.control and are formatted once in Start. While an overlay is open, navigation is
 * frozen, so the next Submit closes that same overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MenuPC : MonoBehaviour
{
	[SerializeField]
	private Image arrow;

	private int arrowInt = 0;

	[SerializeField]
	private Text[] listOfTexts;

	/// <summary>
	/// Seconds until input is accepted again; it counts down in Update and drops below zero on the
	/// first frame.
	/// </summary>
	private float delay = 0;
	private FadeManager fdMng;

	private string vertical = "Vertical";
	private string submitButton = "Submit";

	private bool overlayOpen = false;

	private bool volumeBool = false;

	[SerializeField]
	private GameObject[] InfoSpace;
	[SerializeField]
	private GameObject[] statsGO;


	[SerializeField]
	private Text gamesPlayedText;
	[SerializeField]
	private Text scoreText;
	[SerializeField]
	private Text comboText;
	[SerializeField]
	private Text depthText;
	[SerializeField]
	private Text timePlayedText;
	[SerializeField]
	private Text averagePlayTime;
	[SerializeField]
	private Text volumeText;


	private void Start()
	{
		fdMng = (FadeManager)FindObjectOfType (typeof(FadeManager));
		UpdateStats ();

		// An audioVolume of 1 matches volumeBool true, the state for which Volume writes this same
		// label, so the first toggle starts from the saved setting.
		if(GameControl.control.audioVolume == 1)
		{
			volumeBool = true;
			volumeText.text = "MUSIC & SFX OFF";
		}

		foreach (GameObject infoObject in InfoSpace) 
		{
			infoObject.SetActive (false);
		}

		foreach (GameObject statsObject in	statsGO)
		{
			statsObject.SetActive (false);
		}
			
	}

	private void Update()
	{
		if (arrowInt >= 0 && arrowInt < listOfTexts.Length)
		{
			arrow.transform.position =
				new Vector2(arrow.transform.position.x, listOfTexts[arrowInt].transform.position.y); 
		}
	

		delay -= Time.deltaTime;

		// A positive axis moves up the list toward index 0.
		if (Input.GetAxisRaw(vertical) > 0 && arrowInt > 0 && delay < 0 && !overlayOpen)
		{
			arrowInt -= 1; 
			delay = 0.2f; 
		}

		if (Input.GetAxisRaw(vertical) < 0 && arrowInt < listOfTexts.Length - 1 && delay < 0 && !overlayOpen)
		{
			arrowInt += 1; 
			delay = 0.2f; 
		}
			
		// Not blocked by overlayOpen, so Submit can still close an open overlay.
		if (Input.GetButtonDown(submitButton) && delay < 0)
		{
			ManageList (); 
			delay = 0.2f;
		}

		// Runs on each frame while fadeDone is true.
		if (fdMng.fadeDone) 
		{
			AudioManager.audioMng.GameSong ();
			Application.LoadLevel ("GameScene_PC"); 
		}
	}

	private void ManageList()
	{
		if (arrowInt == 0) 
		{
			fdMng.StartFade ();
		}
		 
		if (arrowInt == 1)
		{
			if (!overlayOpen)
			{
				foreach (GameObject infoObject in InfoSpace) 
				{
					infoObject.SetActive (true);
				}

				fdMng.FadeToInfo (); 
			}

			// Both checks read overlayOpen before the flip below, so only one of them runs per
			// Submit.
			if (overlayOpen) 
			{
				foreach (GameObject infoObject in InfoSpace)
				{
					infoObject.SetActive (false);		
				}

				fdMng.state = FadeManager.states.fadeToClearFade; 
			}

			overlayOpen = !overlayOpen; 
		}

		if (arrowInt == 2)
		{
			if (!overlayOpen)
			{
				foreach (GameObject statsObject in statsGO) 
				{
					statsObject.SetActive (true);
				}

			
				fdMng.FadeToInfo (); 
			}

			if (overlayOpen)
			{
				foreach (GameObject statsObject in	statsGO) 
				{
					statsObject.SetActive (false);
				}

				fdMng.state = FadeManager.states.fadeToClearFade; 
			}

			overlayOpen = !overlayOpen; 
		}

		if (arrowInt == 3) 
		{
			Volume ();
		}
			
		if (arrowInt == 4)
		{
			Application.Quit (); 
		}

	}

	private void Volume()
	{
		volumeBool = !volumeBool;

		if (!volumeBool) 
		{
			GameControl.control.audioVolume = 0;

			volumeText.text = "MUSIC & SFX ON";

		}
		else
		{
			GameControl.control.audioVolume = 1;

			volumeText.text = "MUSIC & SFX OFF";
		}

		AudioManager.audioMng.ChangeVolumeSettings();
		GameControl.control.Save ();
	}

	private void UpdateStats()
	{
		gamesPlayedText.text = "GAMES PLAYED" + '\n' + GameControl.control.gamesPlayed;

		scoreText.text = "TOP SCORE" + '\n' + GameControl.control.highestScore;

		depthText.text = "LOWEST DEPTH POINT" + '\n' + GameControl.control.bestDepth;
		
		comboText.text = "HIGHEST COMBO" + '\n' + GameControl.control.highestMultiplier;


		// Hours come from TotalHours cast to int, so they keep counting past 24; 3725 seconds
		// shows 01:02:05 and 90000 shows 25:00:00.
		TimeSpan playTime = TimeSpan.FromSeconds(GameControl.control.gametime);

		string answer = String.Format("{0:D2}:{1:D2}:{2:D2}", 
			(int)playTime.TotalHours, 
			playTime.Minutes, 
			playTime.Seconds);

		timePlayedText.text = "TIME IN GAME" + '\n' + answer;

		// Zero games played gives 0 instead of dividing by zero; 600 seconds over 4 games averages
		// 150, shown as 02:30.
		float averageSeconds = GameControl.control.gamesPlayed > 0 ? GameControl.control.gametime / GameControl.control.gamesPlayed : 0f;

		TimeSpan averageTime = TimeSpan.FromSeconds(averageSeconds);

		string averageAnswer = String.Format("{0:D2}:{1:D2}", 
			averageTime.Minutes, 
			averageTime.Seconds);
		
		averagePlayTime.text = "AVERAGE TIME PER GAME" + '\n' + averageAnswer;

	}
}
