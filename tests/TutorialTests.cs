using UnityEngine;
using Xunit;

/// <summary>
/// The tutorial: scene "Tutorial1" is the level scene plus the tutorial's hands, panels
/// and aim target; the player shoots twice, hits the target five times and clicks the panels away.
/// </summary>
public class TutorialTests : Game
{
    static readonly Vector2 Away = new Vector2(-20f, -6f);

    static GameObject Panel(string name, int number, bool active)
    {
        GameObject panel = New(name);
        panel.AddComponent<DeactivateTutorialPanel>().panelNumber = number;
        panel.SetActive(active);
        return panel;
    }

    void Build()
    {
        LevelScene.Build("GameScene");
        Tutorial tutorial = GameObject.Find("GameManager").AddComponent<Tutorial>();
        tutorial.manitaShoot = New("ManitaShoot");
        tutorial.manita = New("Manita");
        tutorial.manita.SetActive(false);
        tutorial.Panel3 = Panel("Panel3", 3, false);
        tutorial.Panel4 = Panel("Panel4", 4, false);
        Panel("Panel2", 2, true);
        tutorial.Punteria = New("Punteria");
        tutorial.Punteria.transform.position = new Vector3(100f, 10f, 0f);
        tutorial.Punteria.AddComponent<CircleCollider2D>().isTrigger = true;
        tutorial.Punteria.AddComponent<Punteria>();
    }

    static void Tap(Vector2 at, float wait = 1f)
    {
        Engine.Tap(at);
        Engine.Run(wait);
    }

    [Fact]
    public void ShotsAimAndPanelsWalkTheTutorialToItsEnd()
    {
        Scenes["Tutorial1"] = Build;
        Load("Tutorial1");
        Tutorial tutorial = Find<Tutorial>("GameManager");
        DinoWinLose game = Find<DinoWinLose>("GameManager");
        CannonScript cannon = Find<CannonScript>("Cannon");

        // Panel 2 goes on the first release and loads the cannon before the countdown would.
        Tap(Away);
        Assert.Null(GameObject.Find("Panel2"));
        Tap(Away);
        Assert.Equal(1, tutorial.count);
        Assert.True(tutorial.manitaShoot.activeSelf);
        Tap(Away);
        Assert.Equal(2, tutorial.count);
        Assert.False(tutorial.manitaShoot.activeSelf);
        // The second shot holds the game for a second.
        Assert.True(game.GameOver);
        Engine.Run(0.1f);
        Assert.False(game.GameOver);

        // Five hits on the target end the aim: it jumps on screen a second after each hit, and is
        // put there on the path of the next tap, which flies over the boss.
        GameObject target = tutorial.Punteria;
        for (int hit = 0; hit < 5; hit++)
        {
            Engine.Run(1f);
            Assert.InRange(target.transform.position.x, 1f, 12f);
            target.transform.position = new Vector3(-2f, 3f, 0f);
            Tap(new Vector2(-2f, 4f));
        }
        Assert.False(target.activeSelf);
        Assert.True(game.GameOver);
        Assert.False(tutorial.Panel3.activeSelf);

        // A second later the cannon breaks and panel 3 and the hand show.
        Engine.Run(1f);
        Assert.False(cannon.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("Destroy"));
        Assert.True(tutorial.Panel3.activeSelf);
        Assert.True(tutorial.manita.activeSelf);

        // Panel 3 goes on its second release and lets the game go on.
        Tap(Away);
        Assert.True(tutorial.Panel3.activeSelf);
        Tap(Away);
        Assert.False(tutorial.Panel3.activeSelf);
        Assert.False(game.GameOver);

        // Panel 4, shown at the tutorial's end, stores the tutorial as done on its second release.
        tutorial.FinishTuto();
        Assert.False(tutorial.manita.activeSelf);
        Assert.True(tutorial.Panel4.activeSelf);
        Tap(Away);
        Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
        Tap(Away);
        Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
        Assert.Equal(new[] { "Tutorial1" }, Asked);
        Assert.Empty(Engine.Errors);
    }
}
