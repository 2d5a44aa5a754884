/*
 * Builds small menu scenes by hand with New and the Scenes table, then checks the logo, start
 * menu, game-over buttons, pause and intro by stepping frames and reading the scenes collected in
 * Asked and the PlayerPrefs keys. The three blank sprites in frames are shared by the logo and
 * intro flipbooks so that the order in which they are shown can be compared by reference.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The logo, the start menu (with the game-over buttons and the pause) and the intro flipbook.</summary>
public class MenuTests : Game
{
    readonly Sprite[] frames = { new Sprite(), new Sprite(), new Sprite() };

    /// <summary>Runs frames until a scene is asked for; returns the sprites the image showed, in turn.</summary>
    List<Sprite> Play(Image image)
    {
        List<Sprite> shown = new List<Sprite>();
        int asked = Asked.Count;
        // Stops after 600 frames even if no scene is ever asked for, so a flipbook that stalls
        // fails the test instead of hanging it.
        for (int f = 0; f < 600 && Asked.Count == asked; f++)
        {
            Engine.Frame();
            // A sprite is recorded only when it differs from the last one recorded, so a frame
            // that stays up for several updates counts once.
            if (image.sprite != null && (shown.Count == 0 || shown[^1] != image.sprite)) shown.Add(image.sprite);
        }
        return shown;
    }

    [Fact]
    public void LogoFadesInPlaysForwardAndBackFadesOutAndLoadsTheNextScene()
    {
        Image logo = null;
        Scenes["Logo"] = () =>
        {
            New("Ficha Logo Audio").AddComponent<AudioSource>();
            GameObject manager = New("GameManager");
            manager.AddComponent<AchievementMan>();
            manager.AddComponent<ActivatePressStartMenu>();
            GameObject o = New("Logo");
            logo = o.AddComponent<Image>();
            LoadSceneAfterLogo l = o.AddComponent<LoadSceneAfterLogo>();
            l.nextScene = "Intro";
            l.frames = frames;
            l.frameSpeed = 12f;
            l.fadeInSpeed = 2f;
            l.fadeOutSpeed = 2f;
        };
        Load("Logo");
        Engine.Run(0.25f);
        // At a fade-in speed of 2, a quarter second brings the color channel to 0.25 × 2 = 0.5.
        Assert.InRange(logo.color.r, 0.4f, 0.6f);
        Assert.False(Find<AudioSource>("Ficha Logo Audio").isPlaying);
        Assert.True(Social.localUser.authenticated);
        // The logo scene sets ActivateStartMenu to 1, which the start menu test presets in the
        // same way.
        Assert.Equal(1, PlayerPrefs.GetInt("ActivateStartMenu"));

        List<Sprite> shown = Play(logo);
        // The frames play forward and then back before the fade-out loads Intro.
        Assert.Equal(new[] { frames[1], frames[2], frames[1], frames[0] }, shown);
        Assert.Equal(new[] { "Logo", "Intro" }, Asked);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void StartMenuShowsPressStartOnceThenPlayStartsTheTutorialOrResumesAndPauseHoldsTheLevel()
    {
        Scenes["Start"] = () =>
        {
            GameObject press = New("Press Start");
            press.SetActive(false);
            GameObject menu = New("Menu");
            menu.SetActive(false);
            GameObject manager = New("GameManager");
            ActivatePressStartMenu a = manager.AddComponent<ActivatePressStartMenu>();
            a.pressStartPanel = press;
            a.nextPanel = menu;
            manager.AddComponent<SceneManagerGame>();
            GameObject loading = New("Loading");
            loading.AddComponent<LoadingScene>();
            GameObject splash = New("Splash", loading);
            splash.SetActive(false);
            splash.AddComponent<loadSplashScreen>();
            for (int i = 0; i < 3; i++) New("Tip " + i, splash).SetActive(false);
        };
        PlayerPrefs.SetInt("ActivateStartMenu", 1); // as the logo leaves it
        Load("Start");
        Engine.Frame();
        Assert.NotNull(GameObject.Find("Press Start"));
        // With the flag at 1, the first load shows Press Start; loading the scene again shows the
        // menu, so the first load changed the flag.
        Assert.Null(GameObject.Find("Menu"));
        Load("Start");
        Engine.Frame();
        Assert.Null(GameObject.Find("Press Start"));
        Assert.NotNull(GameObject.Find("Menu"));

        Find<LoadingScene>("Loading").LoadingSceneActivate(0);
        Engine.Frame();
        // Exactly one of the three tips is shown while loading.
        Assert.Single(Enumerable.Range(0, 3), i => GameObject.Find("Tip " + i) != null);
        Find<SceneManagerGame>("GameManager").StartGame();
        Engine.Frame();
        // With no Actual_Level stored, StartGame goes to the tutorial; once a level is stored it
        // resumes that level.
        Assert.Equal("Tutorial1", Asked[^1]);

        PlayerPrefs.SetString("Actual_Level", "GameScene 1");
        Load("Start");
        Find<SceneManagerGame>("GameManager").StartGame();
        Engine.Frame();
        Assert.Equal("GameScene 1", Asked[^1]);

        // Pausa lives in the level scene just loaded. While paused, 3 seconds leave the countdown
        // on Ready; after unpausing it moves on to Set within 1.1 seconds.
        Find<Pausa>("Pausa").PausaOn(true);
        Engine.Run(3f);
        Assert.NotNull(GameObject.Find("Ready"));
        Find<Pausa>("Pausa").PausaOn(false);
        Engine.Run(1.1f);
        Assert.Null(GameObject.Find("Ready"));
        Assert.NotNull(GameObject.Find("Set"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void GameOverRestartsAtLevelOneOrTheTutorialAndRewardsPersistence()
    {
        Scenes["GameOver"] = () =>
        {
            New("Manager").AddComponent<AchievementMan>();
            New("GameManager").AddComponent<SceneManagerGame>();
        };
        Scenes["GameScene"] = () => { };
        SceneManagerGame game = null;
        // Each pass restarts from GameOver with score 500 and level 4 preset. Nothing is reported
        // through the ninth restart, and the persistent achievement is reported by the eleventh.
        for (int i = 1; i <= 11; i++)
        {
            PlayerPrefs.SetFloat("Player_Score", 500f);
            PlayerPrefs.SetInt("Level", 4);
            Load("GameOver");
            game = Find<SceneManagerGame>("GameManager");
            game.Restart();
            Engine.Frame();
            Assert.Equal("GameScene", Asked[^1]);
            if (i == 9) Assert.Empty(Social.Progress);
        }
        Assert.Contains((DinoIDS.achievement_persistent, 100.0), Social.Progress);
        // A restart clears the score and goes back to level 1 in GameScene.
        Assert.Equal(0f, PlayerPrefs.GetFloat("Player_Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal("GameScene", PlayerPrefs.GetString("Actual_Level"));

        Load("GameOver");
        game = Find<SceneManagerGame>("GameManager");
        game.RestartFromTutorial();
        Engine.Frame();
        Assert.Equal("Tutorial1", Asked[^1]);
        Assert.Equal("Tutorial1", PlayerPrefs.GetString("Actual_Level"));

        Load("GameOver");
        game = Find<SceneManagerGame>("GameManager");
        game.ChangeToScene("Credits");
        Engine.Frame();
        Assert.Equal("Credits", Asked[^1]);

        Load("GameOver");
        game = Find<SceneManagerGame>("GameManager");
        // Setting DeleteAll clears PlayerPrefs on the next frame, so even Actual_Level is gone.
        game.DeleteAll = true;
        Engine.Frame();
        Assert.False(PlayerPrefs.HasKey("Actual_Level"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void IntroPlaysFadesOutAndLoadsStartAndATapSkipsIt()
    {
        Image video = null;
        Scenes["Intro"] = () =>
        {
            GameObject o = New("Video");
            video = o.AddComponent<Image>();
            reproduceVideo r = o.AddComponent<reproduceVideo>();
            r.frames = frames;
            r.frameSpeed = 12f;
            r.fadeInSpeed = 2f;
            r.fadeOutSpeed = 2f;
        };
        Load("Intro");
        Engine.Run(0.25f);
        // The same quarter second at a fade-in speed of 2 gives 0.5, here read on the green
        // channel.
        Assert.InRange(video.color.g, 0.4f, 0.6f);
        Assert.Equal(new[] { frames[1], frames[2] }, Play(video));
        // The intro ends faded out before it loads Start.
        Assert.Equal(0f, video.color.a);

        Load("Intro");
        Engine.Tap(Vector2.zero);
        Engine.Frame();
        // The second load was skipped by a single tap in one frame, which is why Start appears
        // twice.
        Assert.Equal(new[] { "Intro", "Start", "Intro", "Start" }, Asked);
        Assert.Empty(Engine.Errors);
    }
}
