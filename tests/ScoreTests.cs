/*
 * Checks how a won or lost level changes Player_Score, Player_Highscore and the highscore
 * leaderboard. Wins run in the real level scene, while the score and game-over scenes are built by
 * hand. The expected score each time is the stored score plus the clock's remaining seconds plus
 * 10.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scores: a won level adds to the score, and a new highscore goes to the leaderboard.</summary>
public class ScoreTests : Game
{
    [Fact]
    public void WinningAddsTimeAndLevelPointsAndPostsTheHighscore()
    {
        PlayerPrefs.SetFloat("Player_Score", 40f);
        PlayerPrefs.SetInt("Player_Highscore", 45);
        Play("GameScene", 1);
        GameOverCountDown clock = Find<GameOverCountDown>("GameManager");
        Shoot(Head, 3);
        // The win panel shows 3 s after the win and counts for 2 s.
        Engine.Run(5f);
        // The text is padded to five digits, so "00" fits only while the total has three digits;
        // it is 40 plus the seconds left plus 10, and it beats the preset highscore of 45.
        int total = 40 + (int)clock.gameOverCountDownSeconds + 10;
        Assert.Equal("Score : 00" + total, Find<Text>("Score").text);
        Assert.Equal(total, PlayerPrefs.GetInt("Player_Highscore"));
        Assert.Equal(new[] { (DinoIDS.leaderboard_highscore, (long)total) }, Social.Scores);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AScoreAbove666UnlocksTheRecordInTheGameScoreToo()
    {
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetFloat("Player_Score", 600f);
        Scenes["Score"] = () =>
        {
            New("GameManager").AddComponent<GameOverCountDown>();
            New("Manager").AddComponent<AchievementMan>();
            New("Score").AddComponent<Text>().gameObject.AddComponent<ScoreManagerGame>();
        };
        Load("Score");
        Engine.Run(2.1f);
        // A fresh level-1 clock holds 100, so 600 + 100 + 10 = 710, which is above 666.
        Assert.Equal("Score : 00710", Find<Text>("Score").text);
        Assert.Contains((DinoIDS.achievement_what_a_beast, 100.0), Social.Progress);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LosingShowsTheScorePostsTheHighscoreAndRetries()
    {
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetFloat("Player_Score", 120f);
        PlayerPrefs.SetInt("Player_Highscore", 100);
        PlayerPrefs.SetString("Actual_Level", "GameScene");
        ResetScore score = null;
        Scenes["GameOver"] = () =>
        {
            GameObject manager = New("GameManager");
            manager.AddComponent<HighscoreManager>();
            manager.AddComponent<SceneManagerGame>();
            GameObject loading = New("Loading");
            loading.SetActive(false);
            score = New("Score").AddComponent<ResetScore>();
            score.gameObject.AddComponent<Text>();
            score.loading = loading;
        };
        Load("GameScene");
        // The clock is cut to two seconds so the loss comes early in the ten seconds run.
        Find<GameOverCountDown>("GameManager").gameOverCountDownSeconds = 2f;
        Engine.Run(10f);
        Assert.Equal(new[] { "GameScene", "GameOver" }, Asked);
        Assert.Equal("Score : 00120", score.GetComponent<Text>().text);
        Assert.Equal(0f, PlayerPrefs.GetFloat("Player_Score"));
        // Losing shows the score of 120 and clears the stored score, but posts nothing yet.
        Assert.Empty(Social.Scores);

        // The retry button.
        score.setRestartLevelTrue();
        score.setResetScoreTrue();
        Engine.Run(1.5f);
        // Only the retry posts the 120, which beats the old highscore of 100.
        Assert.Equal(new[] { (DinoIDS.leaderboard_highscore, 120L) }, Social.Scores);
        Assert.Equal(120, PlayerPrefs.GetInt("Player_Highscore"));
        Assert.Equal(new[] { "GameScene", "GameOver", "GameScene" }, Asked);
        Assert.Empty(Engine.Errors);
    }
}
