/*
 * Checks that achievements saved as PlayerPrefs flags are reported to Social at launch, and that
 * one achievement is earned during a level. The first test saves four flags and builds a bare menu
 * twice, and after five seconds it expects exactly three reports at full progress, in a fixed
 * order. The second test loads level 1 with a shortened countdown and checks that a win leaves
 * five seconds on the clock and reports one achievement a single time.
 */
using UnityEngine;
using Xunit;

/// <summary>Achievements: replayed from saved flags at launch, and earned in a level.</summary>
public class AchievementTests : Game
{
    [Fact]
    public void LaunchReportsExactlyTheSavedAchievements()
    {
        PlayerPrefs.SetInt("DinoEaten", 1);
        PlayerPrefs.SetInt("PassLvl1", 1);
        PlayerPrefs.SetInt("RestartxTimes", 3);
        PlayerPrefs.SetInt("Heavy", 2);
        // Two launches: the first one's LogrosController must keep the saved flags.
        for (int launch = 0; launch < 2; launch++)
        {
            Engine.Reset();
            GameObject manager = New("GameManager");
            manager.AddComponent<AchievementMan>();
            manager.AddComponent<HighscoreManager>();
            GameObject menu = New("Achievements");
            menu.AddComponent<VerifyAchievements>();
            menu.AddComponent<LogrosController>();
            Engine.Run(5f);
            Assert.Equal(new[]
            {
                (DinoIDS.achievement_first_indigestion, 100.0),
                (DinoIDS.achievement_what_a_blast, 100.0),
                (DinoIDS.achievement_persistent, 100.0)
            }, Social.Progress);
            Assert.Empty(Engine.Errors);
        }
    }

    [Fact]
    public void WinningWithFiveSecondsLeftReportsCleverGirlOnce()
    {
        PlayerPrefs.SetInt("Level", 1);
        Load("GameScene");
        GameOverCountDown clock = Find<GameOverCountDown>("GameManager");
        // The level's Start adds 1: 8 s once the countdown is over.
        clock.gameOverCountDownSeconds = 7f;
        Engine.Run(4.5f);
        Shoot(Head, 3);
        Engine.Run(8f);
        // The win asks for "GameScene 1" next, and no other scene is asked for in the 8 s that
        // follow.
        Assert.Equal(new[] { "GameScene", "GameScene 1" }, Asked);
        // The clock has 8 s when the countdown ends and loses 3 s during the three shots, giving
        // 5; so the clock stops once the level is won, and the later 8 s take nothing off.
        Assert.Equal(5f, clock.gameOverCountDownSeconds);
        // Single means the achievement is reported exactly once, although the game runs for 8 more
        // seconds after the win.
        Assert.Single(Social.Progress, p => p == (DinoIDS.achievement_clever_girl, 100.0));
        Assert.Empty(Engine.Errors);
    }
}
