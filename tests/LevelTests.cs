using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 10, playing a level, in the level scene that the example builds.</summary>
public class LevelTests : Game
{
    [Fact]
    public void GoodTapsWinTheLevelAndAskForTheNext()
    {
        PlayerPrefs.SetInt("Level", 1);
        Load("GameScene");
        Engine.Run(4.5f);
        for (int i = 0; i < 3; i++)
        {
            Engine.Tap(new Vector2(6f, 2f));
            Engine.Run(1f);
        }
        Engine.Run(8f);
        Assert.Equal(new[] { "GameScene", "GameScene 1" }, Asked);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Empty(Engine.Errors);
    }
}
