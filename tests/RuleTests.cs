// The rules, branches and error paths that the jobs rest on, related cases grouped.
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test sets exact tiles, values or save files before acting, so only one rule is checked at a
/// time.
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void HardBlocksCrackThenBreakAndPowerBreaksThemInOneHit()
    {
        Start("GameScene_PC");
        Clear();
        Place(Scenes.HardBlock, 1, 0);
        // The first hit leaves the hard block at health 1 with the cracked sprite and the player
        // in place; the second hit breaks it and moves them.
        Do("right");
        Assert.Equal(1, At(1, 0).GetComponent<BlockScript>().healthValue);
        Assert.Equal("cracked block", At(1, 0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(0, PlayerAt.x);
        Do("right");
        Assert.Equal(1, PlayerAt.x);
        Place(Scenes.HardBlock, 2, 0);
        // From 1, adding 59 gives a multiplier of 60, which lets one hit break a hard block.
        Manager.AddMultiplier(59);
        Assert.Contains("POWERS INCREASED", Do("right"));
        Assert.Equal(2, PlayerAt.x);
    }

    [Fact]
    public void WallsStopSidewaysMoves()
    {
        Start("GameScene_PC");
        Clear();
        // From x 0, the player stops at 2 going right and at -2 going left, so the field spans
        // five columns.
        Do("right", "right", "right");
        Assert.Equal(2, PlayerAt.x);
        Do("left", "left", "left", "left", "left");
        Assert.Equal(-2, PlayerAt.x);
    }

    [Fact]
    public void BlastKillsThePlayerOnItsTile()
    {
        Start("GameScene_PC");
        Clear();
        // The blast from (1, 0) reaches the player at (0, 0), and the player object is gone
        // afterwards.
        Place(Scenes.Bomb, 1, 0);
        Assert.Contains("GAME OVER", Do("right", "wait 1"));
        Assert.Null(Find<PlayerController>());
        Assert.True(Manager.playerDead);
    }

    [Fact]
    public void ThreeStackedBombsTurnTheLowestIntoABlock()
    {
        Start("GameScene_PC");
        Clear();
        Place(Scenes.Bomb, 0, -3);
        Place(Scenes.Bomb, 0, -4);
        Place(Scenes.Bomb, 0, -5);
        // Within 0.1 s, the lowest of the three bombs turns into a block, while the one above
        // stays a bomb.
        Do("wait 0.1");
        Assert.NotNull(At(0, -4).GetComponent<BombScript>());
        Assert.NotNull(At(0, -5).GetComponent<BlockScript>());
    }

    [Fact]
    public void MultiplierFallsBackFiveSecondsAfterTheLastGain()
    {
        Start("GameScene_PC");
        Manager.AddMultiplier(1);
        // +1 makes the multiplier 2, which still holds 4.5 s later; +58 makes it 60 and restarts
        // the 5 s count, so it holds at 4.5 s and is back to 1 by 5.2 s.
        Assert.Contains("X 2", Do("wait 4.5"));
        Manager.AddMultiplier(58);
        Assert.Contains("X 60", Do("wait 4.5"));
        string screen = Do("wait 0.7");
        Assert.DoesNotContain("X 60", screen);
        Assert.Contains("POWERS DECREASED", screen);
        Assert.Equal(1, Manager.multiplier);
    }

    [Fact]
    public void TimerStartsOnTheFirstInputAndDrainsFasterPastDepth60And150()
    {
        Start("GameScene_PC");
        Do("wait 1");
        Assert.Equal(80f, Manager.curTime);
        Do("left");
        Assert.InRange(Manager.curTime, 78.7f, 79f);
        foreach ((int depth, float rate) in new[] { (61, 4.5f), (151, 4.9f) })
        {
            Dive(depth);
            // The short wait lets the new depth take hold before one second's drain is measured:
            // about 4.5 s past depth 60 and 4.9 s past depth 150.
            Do("wait 0.1");
            float before = Manager.curTime;
            Do("wait 1");
            Assert.InRange(before - Manager.curTime, rate - 0.05f, rate + 0.05f);
        }
    }

    [Fact]
    public void DeeperRowsTakeMoreBombsAndTheDeeperCubes()
    {
        Start("GameScene_PC");
        SpawnManager spawn = Find<SpawnManager>();
        foreach ((int depth, int bombs) in new[] { (31, 3), (131, 4) })
        {
            Dive(depth);
            Do("wait 0.1");
            // Depth 31 allows 3 bombs in a row, and depth 131 allows 4.
            Assert.Equal(bombs, Get(spawn, "maxBombsInRow"));
        }
        // At that depth the spawner's cubes are the very deeperCubes object, not a copy.
        Assert.Same(Get(spawn, "deeperCubes"), Get(spawn, "cubes"));
    }

    [Fact]
    public void DepthAchievementIsReportedAtItsDepth()
    {
        Start("GameScene_PC");
        Assert.DoesNotContain("ACHIEVEMENT_DEPTH_15_ID", log.ToString());
        Dive(15);
        Do("wait 0.1");
        // The depth-15 achievement is sent as full progress, 100, only once depth 15 is reached.
        Assert.Contains("ReportProgress: ACHIEVEMENT_DEPTH_15_ID 100", log.ToString());
    }

    [Fact]
    public void AnAdOnlyPast120SecondsSinceTheLast()
    {
        Start("GameScene_PC");
        Die();
        Do("submit", "wait 1.5");
        Die();
        // The retry and second death come well within 120 s, so only one ad is asked for; setting
        // timeSinceAd to 121 lets the third death ask again.
        Assert.Single(Regex.Matches(log.ToString(), "an ad was asked for"));
        GameControl.control.timeSinceAd = 121;
        Do("submit", "wait 1.5");
        Die();
        Assert.Equal(2, Regex.Matches(log.ToString(), "an ad was asked for").Count);
    }

    [Fact]
    public void MissingEmptyOrBrokenSaveLeavesTheValues()
    {
        Start("MainMenu");
        GameControl.control.bestDepth = 5;
        // No file, an empty file and text that is not JSON must each leave bestDepth at 5.
        foreach (string text in new[] { null, "", "not json" })
        {
            File.Delete(SaveFile);
            if (text != null)
            {
                File.WriteAllText(SaveFile, text);
            }
            GameControl.control.Load();
            Assert.Equal(5, GameControl.control.bestDepth);
        }
    }

    [Fact]
    public void TipAndVolumeToggleSaveAndHoldInTheGame()
    {
        Start("MainMenu");
        Assert.Equal("There is no button for Tip on the screen.", Do("click Tip"));
        Do("click ChangeSettings");
        string screen = Do("click Tip", "click Volume");
        Assert.Contains("TipButton (-400, -600) hintOff", screen);
        Assert.Contains("VolumeButton (-200, -600) volumeOff", screen);
        Assert.Contains("Playing title song, volume 0", screen);
        Assert.Contains("\"hintSystem\":1,\"audioVolume\":1", File.ReadAllText(SaveFile));
        Assert.DoesNotContain("TipButton", Do("click ChangeSettings"));
        screen = Start("GameScene_PC");
        // With the hint off, no hint text appears in the game, and every song stays at volume 0.
        Assert.DoesNotContain("GOING DOWN ADDS TIME", screen);
        Assert.All((AudioSource[])Get(Find<AudioManager>(), "songs"), song => Assert.Equal(0, song.volume));
    }

    [Fact]
    public void KeyboardOverlayLocksTheArrowAndStatsShowWholeHours()
    {
        // The save is written before Start so that it gets loaded, and its 90000 s show as
        // 25:00:00.
        File.WriteAllText(SaveFile, "{\"gametime\":90000}");
        Start("MainMenu_PC");
        Assert.Contains("TIME IN GAME 25:00:00", Do("down", "down", "submit"));
        // While the stats are open, down leaves the arrow at (-300, 100), and submit closes them.
        Assert.Contains("Arrow (-300, 100)", Do("down"));
        Assert.DoesNotContain("TIME IN GAME", Do("submit"));
    }

    [Fact]
    public void ArrowsStopAtTheLastEntry()
    {
        Start("MainMenu_PC");
        // Five downs and then one up land where three downs do, so the arrow stops on the fifth
        // and last entry, which quits.
        Assert.Contains("Arrow (-300, -50)", Do("down", "down", "down", "down", "down", "up"));
        Do("down", "submit");
        Assert.True(Engine.quit);
        Start("GameScene_PC");
        Die();
        // On the game-over screen, extra downs stop at the second entry, and one up returns to the
        // first, which retries.
        Assert.StartsWith("== GameScene_PC", Do("down", "down", "up", "submit", "wait 1.5"));
    }

    [Fact]
    public void MultiplierBumpTurnsBackAndTheBarStaysWithinFull()
    {
        Start("GameScene_PC");
        Manager.AddMultiplier(1);
        Manager.AddMultiplier(1);
        Do("wait 0.2");
        Text multiplier = (Text)Get(Manager, "multiplierText");
        // 0.2 s after two bumps, the text is back to no tilt and size 40.
        Assert.Equal(0, multiplier.transform.eulerAngles.z);
        Assert.Equal(40, multiplier.fontSize);
        Manager.curTime = 150;
        // One frame with 150 s on the timer must still leave the bar at scale 1.
        game.Run(Engine.FrameTime);
        Assert.Equal(1, ((Image)Get(Manager, "foreBar")).transform.localScale.x);
    }

    [Fact]
    public void ResetClearsTheLiveStatsToo()
    {
        Start("MainMenu");
        GameControl.control.gamesPlayed = 4;
        Do("click ChangeSettings", "click Reset");
        Assert.Contains("GAMES PLAYED 0", Do("click OpenStats"));
        Assert.Equal(0, GameControl.control.gamesPlayed);
    }
}
