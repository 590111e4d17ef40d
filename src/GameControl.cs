/*
 * Holds the player's statistics and settings in one persistent object, reads them from a JSON file
 * on wake and writes them back when Save is called, and wraps the Google Play Games calls for
 * leaderboards and achievements. The first instance becomes the static control and survives scene
 * loads, while later copies destroy themselves, so other scripts change these fields through
 * GameControl.control and then call Save. PlayerData is the file's shape; timesDied and
 * timeSinceAd are not in it and start over each launch.
 */
using UnityEngine;
using System.IO;
using System;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.Advertisements;


[Serializable]
class PlayerData
{
	public int bestDepth;
	public int gamesPlayed;
	public int highestMultiplier;
	public int highestScore;
	public int overallScore;
	public int hintSystem;
	public int audioVolume;
	public float gametime;

}



public class GameControl : MonoBehaviour
{
	public static GameControl control;
	public int bestDepth = 0;
	public int gamesPlayed = 0;
	public int highestMultiplier = 0;
	public int highestScore = 0;
	public int overallScore = 0;
	public int hintSystem = 0;
	public int audioVolume = 0;
	public int timesDied = 4;
	/// <summary>
	/// Starting one second short of GameManager's 120-second check lets an ad show at the first
	/// death after about a second.
	/// </summary>
	public float timeSinceAd = 119f;
	public float gametime;
	


	Action<bool> loginHandler = delegate(bool success) 
	{
		if (success)
		{
			Debug.Log("Success");
		}

		else
		{
			Debug.Log("DIDNT LOG INT");
		}

	};
	void Awake()
	{
		if (control == null)
		{
			DontDestroyOnLoad(gameObject);
			control = this;
		}
		else if (control != this)
		{
			Destroy(gameObject);
		}
		Load();
	}

	void Start()
	{
		
		PlayGamesPlatform.Activate();
		// The result is only logged by loginHandler; nothing here waits for it.
		Social.localUser.Authenticate(loginHandler);

	}

	void Update()
	{
		timeSinceAd += Time.deltaTime;
	}

	public void LeaderBoard()
	{
		Social.ShowLeaderboardUI();
	}

	public void Achievement()
	{
		Social.ShowAchievementsUI();
	}

	public void PostScoreToLeaderboard(int score)
	{
		Social.ReportScore(score, "LEADERBOARD_SCORE_ID",  (bool success) => {
			

		});
	}

	public void PostDepthToLeaderboard(int depth)
	{
		Social.ReportScore(depth, "LEADERBOARD_DEPTH_ID",  (bool depthSuccess) => {
			

		});
	}

	public void PlayedGamesAchievement()
	{
		// Each finished game adds one step to all four incremental achievements.
		PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_GAMES_PLAYED_1_ID", 1, (bool success) => {});
		PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_GAMES_PLAYED_2_ID", 1, (bool success) => {});
		PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_GAMES_PLAYED_3_ID", 1, (bool success) => {});
		PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_GAMES_PLAYED_4_ID", 1, (bool success) => {});
	}
	

	
	public void Save()
	{
		PlayerData data = new PlayerData();

		data.bestDepth = bestDepth;
		data.gamesPlayed = gamesPlayed;
		data.highestMultiplier = highestMultiplier;
		data.highestScore = highestScore;
		data.overallScore = overallScore;
		data.hintSystem = hintSystem;
		data.audioVolume = audioVolume;
		data.gametime = gametime;
		File.WriteAllText(Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson(data));
	}

	public void Load()
	{
		if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
		{
			PlayerData data;
			try
			{
				data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Application.persistentDataPath + "/playerInfo.dat"));
			}
			catch (ArgumentException)
			{
				return;
			}
			if (data == null)
			{
				return;
			}

			bestDepth = data.bestDepth;
			gamesPlayed = data.gamesPlayed;
			highestMultiplier = data.highestMultiplier;
			highestScore = data.highestScore;
			overallScore = data.overallScore;
			hintSystem = data.hintSystem;
			audioVolume = data.audioVolume;
			gametime = data.gametime;

		}
	}

	/// <summary>
	/// Clears the file and loads it back, so the live values are cleared too.
	/// </summary>
	public void ResetCurrentSave()
	{
		PlayerData data = new PlayerData();

		// Zeroing also resets the settings: hintSystem 0 shows the in-game hints, and audioVolume
		// 0 is the sound-on value read by GameManager and MenuScript.
		data.bestDepth = 0;
		data.gamesPlayed = 0;
		data.highestMultiplier = 0;
		data.highestScore = 0;
		data.overallScore = 0;
		data.hintSystem = 0;
		data.audioVolume = 0;
		data.gametime = 0.0f;
		File.WriteAllText(Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson(data));
		Load();
	}
}
