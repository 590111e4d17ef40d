/*
 * Runs one play session. A time bar drains once the player first gives input, pickups add time and
 * score through AddTime and AddMultiplier, and the run ends when the bar reaches zero. Update also
 * mirrors depth from SpawnManager into the HUD, raises the drain rate with depth and reports
 * achievements. On death the stats are written into GameControl and saved exactly once. Retry or
 * Menu start a FadeManager fade and pick a scene, which Update loads once the fade reports done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour
{

	[SerializeField]
	private Image foreBar;
	
	[SerializeField]
	private Text depthText, firstInputText, scoreText, multiplierText, powerUpText;

	private int depthValue, gamesPlayed, highestMultiplier, highestScore, overallScore;

	private SpawnManager spwnMng;

	private string vertical = "Vertical";
	private string horizontal = "Horizontal";

	public float curTime = 80f;
	public float maxTime = 100.0f;
	private int fontSize = 40;
	public bool playerDead;
	[SerializeField]
	private GameObject gameOverGO;
	public int multiplier = 1;
	private float multiplierWindow = 5f;

	[SerializeField]
	private GameObject hintObject1, hintObject2, hintObject3;
	private bool firstInput, sentForSave;

	private string nextScene;

	private int score;
	private float decreaseRate = 4.0f, multiplierTimer;

	private float deathTimer, gametimeTimer;

	private FadeManager fdMng;

	[SerializeField]
	private AudioClip deathSound;

	private bool shownPowerUptext;

	private RetryPC retr;

void Start()
	{
		if(GetComponent<RetryPC>() != null)
		{
			retr = GetComponent<RetryPC>();
		}
		spwnMng = FindObjectOfType(typeof(SpawnManager)) as SpawnManager;
		fdMng = FindObjectOfType(typeof(FadeManager)) as FadeManager;
		gameOverGO.SetActive(false);
		playerDead = false;
		powerUpText.text = string.Empty;
        highestMultiplier = GameControl.control.highestMultiplier;
        if(GameControl.control.hintSystem == 1)
        {
        	hintObject1.SetActive(false);
        	hintObject2.SetActive(false);
        	hintObject3.SetActive(false);
        }

	}

	void Update()
	{
		// Clamp before drawing: for example, 95 plus a 10-second pickup gives 105, which is shown
		// and kept as 100.
		if(curTime > maxTime)
		{
			curTime = maxTime;
		}
		if(curTime <= 0)
		{
			curTime = 0.0f;
			// PlayerController is looked up only on the frame the bar first hits zero, to stop
			// movement once.
			if(!playerDead)
			{
				PlayerController pControl = FindObjectOfType(typeof(PlayerController)) as PlayerController;
				pControl.moveable = false;
			}
			playerDead = true;
		}
		// The bar's width is the remaining fraction; for example, 40 of 100 scales it to 0.4.
		foreBar.transform.localScale = new Vector2(curTime / maxTime, 1.0f);


		if(firstInput == false)
		{
			// Any horizontal push, a downward push or a click counts; pushing up does not start
			// the timer.
			if(Input.GetAxisRaw(horizontal) > 0.0f || Input.GetAxisRaw(horizontal) < 0.0f || Input.GetAxisRaw(vertical) < 0 || Input.GetMouseButtonDown(0))
			{
				firstInputText.text = string.Empty;
				firstInput = true;
			}
		}

		if(!playerDead && firstInput == true)
		{
			curTime -= decreaseRate * Time.deltaTime;
			gametimeTimer += Time.deltaTime;
			
		}

		if(playerDead)
		{
			retr.Died();
			gameOverGO.SetActive(true);

			// The game-over panel and retr.Died() repeat on every dead frame, but this block runs
			// once because sentForSave flips to true.
			if(sentForSave == false)
			{
				AudioManager.audioMng.PlayerDeath();
				// audioVolume 0 is the sound-on setting, so the death clip plays only then.
				if(GameControl.control.audioVolume == 0)
				{
					AudioSource.PlayClipAtPoint(deathSound, transform.position);
				}
				
				SaveStats();
				GameControl.control.timesDied++;
				ManageAds();
				sentForSave = !sentForSave;
			}
			
		}


		depthValue = spwnMng.playerHeight;
		depthText.text = "DEPTH:" + depthValue;
		scoreText.text = score.ToString();

		DifficultRate();

        // nextScene stays null until Retry or Menu runs, so a fadeDone from another source loads
        // nothing.
        if (fdMng.fadeDone == true && nextScene != null)
        {
            Application.LoadLevel(nextScene);
        }
	}

	private void Retry()
	{
		fdMng.StartFade();
		AudioManager.audioMng.GameSong();
		nextScene =  "GameScene";
	}

	private void Menu()
	{
		fdMng.StartFade();
		AudioManager.audioMng.TitleSong();
		nextScene =  "MainMenu";
	}

	public void AddTime(float timeToAdd)
	{
		if(playerDead == false)
		{
			curTime += timeToAdd;
			// Each pickup scores the current multiplier; for example, 3 points at X 3.
			score += multiplier;
		}
	}

	public void AddMultiplier(int multi)
	{
		if(!playerDead)
		{
			multiplier += multi;
			// Every new multiplier restarts the five-second window that DifficultRate counts down.
			multiplierTimer = multiplierWindow;
			StartCoroutine("Bump", 0.1f);
			// highestMultiplier starts from the saved record and only grows, so SaveStats can copy
			// it back without comparing.
			if(highestMultiplier < multiplier)
			{
				highestMultiplier = multiplier;
			}
		}
	}

	IEnumerator Bump(float waitTime)
    {
    	multiplierText.fontSize = fontSize + 20;
    	multiplierText.transform.Rotate(0, 0, 45);
    	// The 0.1 second bump enlarges and turns the text, then puts both back.
    	scoreText.fontSize = 60;
    	yield return new WaitForSeconds(waitTime);

    	scoreText.fontSize = 50;
    	multiplierText.fontSize = fontSize;
    	multiplierText.transform.Rotate(0, 0, -45);
    }

	private void DifficultRate()
	{

		if(multiplierTimer > 0)
		{
			multiplierTimer -= Time.deltaTime;
			multiplierText.text = "X " + multiplier;

			// The checks run in order and the last one met wins; for example, a multiplier of 25
			// ends at size 55.
			if(multiplier >= 10)
			{
				fontSize = 50;
			}

			if(multiplier >= 20)
			{
				fontSize = 55;
			}

			if(multiplier >= 30)
			{
				fontSize = 60;
			}

			if(multiplier >= 40)
			{
				fontSize = 70;
			}

			if(multiplier >= 60 && shownPowerUptext == false)
			{
				StartCoroutine("ShowPowerUp", 2f);
				shownPowerUptext = true;
			}

		}
		else
		{
			// This runs on every frame once the window lapses, holding the multiplier at 1 until
			// the next AddMultiplier.
			multiplierText.text = string.Empty;
			multiplier = 1;
			fontSize = 40;
			if(shownPowerUptext == true)
			{
				StartCoroutine("ShowPowerUpDecrease", 2f);
			}
			
			shownPowerUptext = false;

		}

		// The drain rate only rises: past depth 60 it is 4.5 per second, and past 150 it is 4.9.
		if(depthValue > 60)
		{
			decreaseRate = 4.5f;
		}

		if(depthValue > 150)
		{
			decreaseRate = 4.9f;
		}

		ManageAchievements();
	}

	IEnumerator ShowPowerUp(float waitTime)
	{
		powerUpText.text = "POWERS INCREASED";
		yield return new WaitForSeconds(waitTime);
		powerUpText.text = string.Empty;
	}

	IEnumerator ShowPowerUpDecrease(float waitTime)
	{
		powerUpText.text = "POWERS DECREASED";
		yield return new WaitForSeconds(waitTime);
		powerUpText.text = string.Empty;
	}

	private void SaveStats()
	{
		if(GameControl.control.bestDepth < depthValue)
		{
			GameControl.control.bestDepth = depthValue;
		}

		GameControl.control.gamesPlayed += 1;

		GameControl.control.highestMultiplier = highestMultiplier;
		GameControl.control.overallScore += score;

		if(GameControl.control.highestScore < score)
		{
			GameControl.control.highestScore = score;
		}

		// gametimeTimer counts only live time after the first input, so the saved total leaves out
		// waiting and game-over time.
		GameControl.control.gametime += gametimeTimer;

		GameControl.control.PostDepthToLeaderboard(depthValue);
		GameControl.control.PostScoreToLeaderboard(score);
		GameControl.control.PlayedGamesAchievement();
		GameControl.control.Save();
	}

	private void ManageAds()
	{
		// timeSinceAd keeps growing in GameControl.Update across scenes, so an ad shows at most
		// once per 120 seconds of app time, and only at a death.
		if(GameControl.control.timeSinceAd > 120)
		{
			Advertisement.Show();
			GameControl.control.timeSinceAd = 0;
		}
	}

	private void ManageAchievements()
	{
		// Depth milestones match only while the depth equals the value exactly, while score
		// milestones report on every frame once reached.
		if(depthValue == 15)
		{
			Social.ReportProgress("ACHIEVEMENT_DEPTH_15_ID", 100.0f,  (bool success) => {
		});
		}

		if(depthValue == 75)
		{
			Social.ReportProgress("ACHIEVEMENT_DEPTH_75_ID", 100.0f,  (bool success) => {
		});
		}

		if(depthValue == 150)
		{
			Social.ReportProgress("ACHIEVEMENT_DEPTH_150_ID", 100.0f,  (bool success) => {
		});
		}

		if(depthValue == 250)
		{
			Social.ReportProgress("ACHIEVEMENT_DEPTH_250_ID", 100.0f,  (bool success) => {
		});
		}

		if(score >= 2000)
		{
			Social.ReportProgress("ACHIEVEMENT_SCORE_2000_ID", 100.0f,  (bool success) => {
		});
		}

		if(score >= 5000)
		{
			Social.ReportProgress("ACHIEVEMENT_SCORE_5000_ID", 100.0f,  (bool success) => {
		});
		}

		if(score >= 20000)
		{
			Social.ReportProgress("ACHIEVEMENT_SCORE_20000_ID", 100.0f,  (bool success) => {
		});
		}

		if(score >= 50000)
		{
			Social.ReportProgress("ACHIEVEMENT_SCORE_50000_ID", 100.0f,  (bool success) => {
		});
		}
	}
}
