// One short test a job of ../shared/JOBS.md, each from its scene on typed input.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts a scene through Play and drives it with typed commands; Start and Do return the
/// screen text that the asserts search, and log gathers what was logged.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void SplashFadesInThenOutAndLoadsTheMenu()
    {
        // The start screen shows the fade part-way at alpha 0.40; 1.5 s later the scene is still
        // SetUp, and 1.5 s after that MainMenu has loaded, so the load falls between 1.5 and 3 s.
        Assert.Contains("FadeScreen (0, 0) alpha 0.40", Start("SetUp"));
        Assert.StartsWith("== SetUp", Do("wait 1.5"));
        Assert.StartsWith("== MainMenu", Do("wait 1.5"));
    }

    [Fact]
    public void PhoneMenuShowsStatsOverADimmedScreenAndStartsCharacterSelect()
    {
        Start("MainMenu");
        GameControl.control.gamesPlayed = 4;
        GameControl.control.highestScore = 40;
        // 90000 seconds are 25 hours, so the stats must show hours past a full day as 25:00:00.
        GameControl.control.gametime = 90000;
        Do("click ChangeSettings");
        string screen = Do("click OpenStats", "wait 1");
        Assert.Contains("GAMES PLAYED 4", screen);
        Assert.Contains("TOP SCORE 40", screen);
        Assert.Contains("TIME IN GAME 25:00:00", screen);
        Assert.Contains("AVERAGE TIME PER GAME 15:00", screen);
        Assert.Contains("FadeScreen (0, 0) alpha 0.6", screen);
        Assert.DoesNotContain("GAMES PLAYED", Do("click ShutDownStats"));
        Assert.StartsWith("== CharacterSelect", Do("click StartGame", "wait 1.5"));
    }

    [Fact]
    public void CharacterSelectStartsOnlyPickMan()
    {
        Assert.Contains("WHILE COMBO IS OVER 60", Start("CharacterSelect"));
        string screen = Do("click Cawka");
        // Picking Cawka shows ??? and moves the ring, but no start button appears; only PickMan
        // brings it.
        Assert.Contains("Text (0, -400): ???", screen);
        Assert.Contains("SelectRing (300, 300)", screen);
        Assert.DoesNotContain("StartFadeButton", screen);
        Assert.Contains("StartFadeButton", Do("click PickMan"));
        // The newline makes this exact, since "== GameScene_PC" also starts with "== GameScene".
        Assert.StartsWith("== GameScene\n", Do("click StartFade", "wait 1.5"));
    }

    [Fact]
    public void KeyboardMenuTogglesTheVolumeAndStartsTheKeyboardGame()
    {
        Start("MainMenu_PC");
        // Three downs reach the entry at (-300, -50), and submit switches the sound off; the save
        // then holds audioVolume 1 while the song plays at volume 0.
        string screen = Do("down", "down", "down", "submit");
        Assert.Contains("Arrow (-300, -50)", screen);
        Assert.Contains("MUSIC & SFX OFF", screen);
        Assert.Contains("Playing title song, volume 0", screen);
        Assert.Contains("\"audioVolume\":1", File.ReadAllText(SaveFile));
        // Three ups return the arrow to the first entry, which starts the keyboard game.
        screen = Do("up", "up", "up", "submit", "wait 1.5");
        Assert.StartsWith("== GameScene_PC", screen);
        Assert.Contains("Playing game song", screen);
    }

    [Fact]
    public void DiggingDownBreaksTheBlockAddsTimeAndFollowsTheDepth()
    {
        // The starting field draws a row five tiles wide between bars.
        Assert.Matches(new Regex(@"\|[#HB]{5}\|"), Start("GameScene_PC"));
        Clear();
        Place(Scenes.Block, 0, -1);
        string screen = Do("down");
        Assert.Equal(-1, PlayerAt.y);
        Assert.Null(At(0, -1));
        Assert.Contains("DEPTH:1", screen);
        Assert.Contains("Text (0, 900): 1", screen);
        // The timer starts at 80 s, so one dig must leave between 81.5 and 82 s on it.
        Assert.InRange(Manager.curTime, 81.5f, 82f);
    }

    [Fact]
    public void StruckBombExplodesInACrossAndChains()
    {
        Start("GameScene_PC");
        Clear();
        Place(Scenes.Bomb, 0, -1);
        Place(Scenes.Bomb, 0, -3);
        Place(Scenes.Block, -2, -1);
        Place(Scenes.HardBlock, 1, -1);
        Place(Scenes.Block, 1, -2);
        // Striking the bomb below leaves the player at (0, 0); the step right puts them at (1, 0),
        // diagonal to the blast, where they survive.
        Do("down", "right", "wait 0.2");
        Assert.True((float)Get(Find<CameraScript>(), "shakeTime") > 0);
        string screen = Do("wait 1.5");
        Assert.Null(At(0, -1));
        Assert.Null(At(0, -3));
        Assert.Null(At(-2, -1));
        Assert.Null(At(1, -1));
        // The blast reaches two tiles along its row and column: (-2, -1) and the bomb at (0, -3)
        // go, the hard block at (1, -1) breaks at once, but the diagonal (1, -2) stays.
        Assert.NotNull(At(1, -2));
        Assert.Equal(new Vector3(1, 0, 0), PlayerAt);
        Assert.Contains("X 3", screen);
    }

    [Fact]
    public void TouchZonesMoveRightLeftAndDown()
    {
        Start("GameScene");
        Clear();
        // A tap at x 0.9 moves right and one at 0.1 moves left; a tap at the centre leaves the
        // player at (0, 0), while one at (0.5, 0.1) moves down.
        Do("tap 0.9 0.5");
        Assert.Equal(new Vector3(1, 0, 0), PlayerAt);
        Do("tap 0.1 0.5", "tap 0.5 0.5");
        Assert.Equal(new Vector3(0, 0, 0), PlayerAt);
        Do("tap 0.5 0.1");
        Assert.Equal(new Vector3(0, -1, 0), PlayerAt);
    }

    [Fact]
    public void TimerRunningOutEndsTheGameAndRecordsIt()
    {
        Start("GameScene_PC");
        string screen = Do("left", "wait 21");
        Assert.Contains("GAME OVER", screen);
        Assert.Contains("Playing death song", screen);
        Assert.Equal(1, GameControl.control.gamesPlayed);
        Assert.Contains("\"gamesPlayed\":1", File.ReadAllText(SaveFile));
        string said = log.ToString();
        // Both boards get 0, as the player never dug; four achievement ids, differing in one
        // character each, each go up by 1.
        Assert.Contains("SubmitScore: LEADERBOARD_DEPTH_ID 0", said);
        Assert.Contains("SubmitScore: LEADERBOARD_SCORE_ID 0", said);
        Assert.Equal(4, Regex.Matches(said, "IncrementAchievement: ACHIEVEMENT_GAMES_PLAYED_._ID 1").Count);
        Assert.Contains("an ad was asked for", said);
    }

    [Fact]
    public void AfterDeathRetryAndMenuLoadTheirScenes()
    {
        Start("GameScene");
        Die();
        // Retry reloads the touch game; on the keyboard game-over screen, the second entry leads
        // to the menu.
        string screen = Do("click Retry", "wait 1.5");
        Assert.StartsWith("== GameScene\n", screen);
        Assert.Contains("Playing game song", screen);
        Start("GameScene_PC");
        Die();
        screen = Do("down", "submit", "wait 1.5");
        Assert.StartsWith("== MainMenu_PC", screen);
        Assert.Contains("Playing title song", screen);
    }

    [Fact]
    public void SaveSurvivesARestart()
    {
        Start("MainMenu");
        GameControl.control.bestDepth = 7;
        GameControl.control.Save();
        Start("MainMenu");
        Assert.Equal(7, GameControl.control.bestDepth);
    }

    [Fact]
    public void SignInAndTheServiceScreensReachTheClient()
    {
        Start("MainMenu");
        Do("click ChangeSettings", "click Leaderboard", "click Achievement");
        string said = log.ToString();
        Assert.Contains("DummyClient.Authenticate", said);
        Assert.Contains("DIDNT LOG INT", said);
        Assert.Contains("DummyClient.ShowLeaderboardUI", said);
        Assert.Contains("DummyClient.ShowAchievementsUI", said);
    }

    [Fact]
    public void ReturnAddsTheScoreToASortedTopTen()
    {
        Start("LocalLeaderboard");
        LocalLeaderboard board = Find<LocalLeaderboard>();
        // Twelve unsorted scores go in; after submit only the ten highest remain, in descending
        // order, with the new 500 among them, so 1, 2 and 3 drop out.
        Set(board, "topTenScore", new List<int> { 5, 900, 1, 2, 3, 4, 6, 7, 8, 9, 10, 11 });
        Do("submit");
        Assert.Equal(new List<int> { 900, 500, 11, 10, 9, 8, 7, 6, 5, 4 }, Get(board, "topTenScore"));
    }
}
