/*
 * Checks the rewarded-ad button of the level scene. After one frame the button is visible and
 * clickable again, and a finished ad puts one item at the boss, which then moves left. Any item in
 * the list can come out of RewardUser, and a skipped or failed ad leaves no item.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The rewarded ad, on the "Reward Button" of the level scene that the example builds.</summary>
public class AdTests : Game
{
    [Fact]
    public void AFinishedAdThrowsARewardOutOfTheBoss()
    {
        Load("GameScene");
        GameObject button = GameObject.Find("Reward Button");
        // The button is switched off first, so the checks after one frame prove that the button's
        // own code turns it back on.
        button.GetComponent<Button>().interactable = false;
        button.GetComponent<Image>().enabled = false;
        Engine.Frame();
        Assert.True(button.GetComponent<Button>().interactable);
        Assert.True(button.GetComponent<Image>().enabled);

        Vector3 boss = GameObject.Find("Boss").transform.position;
        button.GetComponent<RewardAds>().ShowRewardedAd();
        GameObject[] rewards = GameObject.FindGameObjectsWithTag("Item");
        Assert.Single(rewards);
        Assert.Equal(boss, rewards[0].transform.position);
        Engine.Run(0.5f);
        Assert.True(rewards[0].transform.position.x < boss.x);
        // Any item can be the reward, the last one too.
        ItemList items = Find<ItemList>("Items");
        // A hundred draws, with the seed fixed at 7 by Game, must include the last item; so the
        // range used must not leave out the final index.
        Assert.Contains(items.Items[items.Items.Count - 1], Enumerable.Range(0, 100).Select(i => button.GetComponent<RewardAds>().RewardUser()));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ASkippedOrFailedAdGivesNothing()
    {
        Load("GameScene");
        Engine.Frame();
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
        {
            // nextResult lasts for one Show only, so it is set again before each call.
            Advertisement.nextResult = result;
            Find<RewardAds>("Reward Button").ShowRewardedAd();
        }
        Engine.Frame();
        Assert.Empty(GameObject.FindGameObjectsWithTag("Item"));
        Assert.Empty(Engine.Errors);
    }
}
