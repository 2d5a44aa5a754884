using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The ending: "The_End" asks for the credits, which roll, thank the player once and go
/// back to "Start".
/// </summary>
public class CreditsTests : Game
{
    GameObject loading;

    void BuildCredits()
    {
        New("Main Camera").AddComponent<SceneManagerGame>();
        New("Manager").AddComponent<AchievementMan>();
        loading = New("Loading");
        loading.SetActive(false);
        GameObject roll = New("Roll");
        roll.transform.position = new Vector3(0f, -10f, 0f);
        TextureMove move = roll.AddComponent<TextureMove>();
        move.dir = new Vector3(0f, 2f, 0f);
        move.time = 5f;
        move.finish = true;
        move.loadingScreen = loading;
        GameObject thanks = New("Thanks");
        thanks.AddComponent<Text>().text = "Thank you for playing";
        thanks.AddComponent<TextTest>().speedWord = 1f;
    }

    static int ThankYous()
    {
        return Social.Progress.Count(p => p.id == DinoIDS.achievement_thank_you && p.progress == 100.0);
    }

    [Fact]
    public void TheEndRollsTheCreditsThanksOnceAndGoesBackToStart()
    {
        Scenes["The_End"] = () => New("End").AddComponent<LoadCreditsScene>();
        Scenes["Credits"] = BuildCredits;
        Load("The_End");
        Engine.Run(6.9f);
        Assert.Equal(new[] { "The_End" }, Asked);
        Engine.Run(0.2f);
        Assert.Equal(new[] { "The_End", "Credits" }, Asked);

        // The words come one a second; the roll moves for its time, then stays and thanks.
        Text thanks = Find<Text>("Thanks");
        Engine.Run(1.5f);
        Assert.Equal(" Thank", thanks.text);
        Engine.Run(4f);
        Assert.Equal(" Thank you for playing", thanks.text);
        Assert.Equal(0f, GameObject.Find("Roll").transform.position.y, 0);
        Assert.Equal(1, ThankYous());
        Assert.False(loading.activeSelf);

        // Three seconds on, the loading screen shows and "Start" is asked for.
        Engine.Run(3f);
        Assert.True(loading.activeSelf);
        Assert.Equal(new[] { "The_End", "Credits", "Start" }, Asked);

        // Seen again, the credits go back to "Start" without a second report.
        Load("Credits");
        Engine.Run(9f);
        Assert.Equal("Start", Asked.Last());
        Assert.Equal(1, ThankYous());
        Assert.Empty(Engine.Errors);
    }
}
