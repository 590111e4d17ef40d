/*
 * Drives the main menu. A settings toggle shows or hides five buttons, the hint and volume buttons
 * flip saved settings in GameControl, and the info and stats panels open over a FadeManager info
 * overlay and close by fading it away. StartGame begins a fade to black, and Update loads
 * nextLevel once the fade reports done. The stats panel text is rebuilt from GameControl on every
 * frame, so any change to the saved values shows on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MenuScript : MonoBehaviour
{

	[SerializeField]
	private GameObject InfoSpace, settingGO, statsGO;
    private bool settingMenu, tipBool, volumeBool;

    private FadeManager fdMng;

    [SerializeField]
    private string nextLevel;

    [SerializeField]
    private Sprite volumeOn, volumeOff, hintOn, hintOff;

    [SerializeField]
    private Button hintButton, volumeButton, leaderboardButton, achievementButton, statsButton;

    [SerializeField]
    private Text gamesPlayedText, scoreText, comboText, depthText, timePlayedText, averagePlayTime;



	void Start()
	{
		InfoSpace.SetActive(false);

		fdMng = FindObjectOfType(typeof(FadeManager)) as FadeManager;
        // audioVolume 1 is the muted setting, so the button starts on the off sprite with
        // volumeBool true; hintSystem below follows the same mapping.
        if(GameControl.control.audioVolume == 1)
        {
            volumeBool = true;
            volumeButton.GetComponent<Image>().sprite = volumeOff;
        }

        if(GameControl.control.hintSystem == 1)
        {
            tipBool = true;
            hintButton.GetComponent<Image>().sprite = hintOff;
        }
        // All five settings buttons start hidden whatever the saved state, matching settingMenu
        // starting false.
        hintButton.gameObject.SetActive(false);
        volumeButton.gameObject.SetActive(false);
        achievementButton.gameObject.SetActive(false);
        leaderboardButton.gameObject.SetActive(false);
        statsButton.gameObject.SetActive(false);
	}

	void Update()
	{
        // settingGO follows settingMenu on every frame, so ChangeSettings only has to flip the
        // flag.
        if (settingMenu == true)
        {
            settingGO.SetActive(true);
        }
        else
        {
            settingGO.SetActive(false);
        }

        if (fdMng.fadeDone == true)
        {
            Application.LoadLevel(nextLevel);
        }
        UpdateStats();
    }
	
	private void ShutDownInfo()
	{
		InfoSpace.SetActive(false);
		// Setting the state directly fades the overlay away from its current alpha at 4 per
		// second, and FadeManager then parks in infoIdle rather than idle.
		fdMng.state = FadeManager.states.fadeToClearFade;
	}

    private void ShutDownStats()
    {
        statsGO.SetActive(false);
        fdMng.state = FadeManager.states.fadeToClearFade;
    }

    private void OpenInfo()
	{
		InfoSpace.SetActive(true);
		// FadeToInfo tints the overlay with infoColor and reaches infoIdle after 1.2 seconds.
		fdMng.FadeToInfo();
	}

    private void OpenStats()
    {
        statsGO.SetActive(true);
        fdMng.FadeToInfo();
    }

    private void StartGame()
	{
		// Only the first call in a scene has an effect, since FadeManager ignores repeats.
		fdMng.StartFade();
	}

    /// <summary>
    /// Clears the save and GameControl's live values, so the stats show it at once.
    /// </summary>
    private void Reset()
    {
        GameControl.control.ResetCurrentSave();
    }

    private void ChangeSettings()
    {
        settingMenu = !settingMenu;

        if (settingMenu == true)
        {
            hintButton.gameObject.SetActive(true);
            volumeButton.gameObject.SetActive(true);
            achievementButton.gameObject.SetActive(true);
            leaderboardButton.gameObject.SetActive(true);
            statsButton.gameObject.SetActive(true);
        }
        if (settingMenu == false)
        {
            hintButton.gameObject.SetActive(false);
            volumeButton.gameObject.SetActive(false);
            leaderboardButton.gameObject.SetActive(false);
            achievementButton.gameObject.SetActive(false);
            statsButton.gameObject.SetActive(false);
        }
    }

    private void Tip()
    {
        // tipBool mirrors hintSystem: 1 hides the in-game hint objects and 0 shows them, and each
        // change is saved straight away.
        tipBool = !tipBool;
        if (tipBool == false)
        {
            GameControl.control.hintSystem = 0;
            hintButton.GetComponent<Image>().sprite = hintOn;
        }
        else
        {
            GameControl.control.hintSystem = 1;
            hintButton.GetComponent<Image>().sprite = hintOff;
        }
        GameControl.control.Save();
    }

    private void Volume()
    {
        volumeBool = !volumeBool;
        if (volumeBool == false)
        {
            GameControl.control.audioVolume = 0;
            volumeButton.GetComponent<Image>().sprite = volumeOn;

        }
        else
        {
            GameControl.control.audioVolume = 1;
            volumeButton.GetComponent<Image>().sprite = volumeOff;
        }
        // The audio manager is told after the value changes, so it sees the new setting.
        AudioManager.audioMng.ChangeVolumeSettings();
        GameControl.control.Save();
    }

    private void Leaderboard()
    {
        GameControl.control.LeaderBoard();
    }

    private void Achievement()
    {
        GameControl.control.Achievement();
    }

    private void UpdateStats()
    {


        gamesPlayedText.text = "GAMES PLAYED" + '\n' + GameControl.control.gamesPlayed;
        scoreText.text = "TOP SCORE" + '\n' + GameControl.control.highestScore;
        depthText.text = "LOWEST DEPTH POINT" + '\n' + GameControl.control.bestDepth;
        comboText.text = "HIGHEST COMBO" + '\n' + GameControl.control.highestMultiplier;

        // For example, 3725 seconds gives 01:02:05.
        var timeSpan = TimeSpan.FromSeconds(GameControl.control.gametime);
        // Whole hours, so 25 hours reads 25.
        string playTime = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)timeSpan.TotalHours, timeSpan.Minutes, timeSpan.Seconds);

        timePlayedText.text = "TIME IN GAME" + '\n' + playTime;


        // With zero games this would divide by zero, so the average falls back to 0; for example,
        // 600 seconds over 4 games gives 150 seconds, shown as 02:30.
        float averagePlaytimeSeconds = GameControl.control.gamesPlayed > 0 ? GameControl.control.gametime/GameControl.control.gamesPlayed : 0f;
        var averageTimeSpan = TimeSpan.FromSeconds(averagePlaytimeSeconds);
        string averagePlaytime = string.Format("{0:D2}:{1:D2}", averageTimeSpan.Minutes, averageTimeSpan.Seconds);

        averagePlayTime.text = "AVERAGE TIME PER GAME" + '\n' + averagePlaytime;
    }
}
