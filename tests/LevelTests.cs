/*
 * Drives whole level scenes through the shared Game harness. Each test starts a level with Play or
 * Load, fires dinos with Shoot or Engine.Tap, advances simulated time with Engine.Run or
 * Engine.Frame, and then checks component fields, PlayerPrefs keys, the scene names collected in
 * Asked and the achievements reported to Social.Progress. Every test ends by requiring that
 * Engine.Errors is empty, so any logged error fails the play it came from.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Playing a level, in the level scene that the example builds.</summary>
public class LevelTests : Game
{
    /// <summary>
    /// A tap point on the boss's body rather than its head. In AFullHungerBarLosesOnce, one shot
    /// here moves hunger from 99 to 101.5, so a body hit adds 2.5.
    /// </summary>
    static readonly Vector2 BossBody = new Vector2(2f, -3f);

    /// <summary>
    /// Social.Progress holds (id, percent) pairs, and an achievement counts as reported only when
    /// it was sent at exactly 100.
    /// </summary>
    static bool Reported(string id)
    {
        return Social.Progress.Contains((id, 100.0));
    }

    [Fact]
    public void GoodTapsWinTheLevelAndAskForTheNext()
    {
        // Counts left by an earlier level don't count here.
        PlayerPrefs.SetInt("dinoHeavy", 3);
        // Three head shots are enough to win level 1.
        Play("GameScene", 1);
        Shoot(Head, 3);
        Assert.True(Find<DinoWinLose>("GameManager").GameWin);
        Assert.Equal(2, Find<Cabeza>("Head").flag);
        // Even at three frames a second, the win asks for the next level once.
        Engine.Run(7f, 1f / 3f);
        Assert.Equal(new[] { "GameScene", "GameScene 1" }, Asked);
        // The stored level goes from 1 to 2 on the win.
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.True(Reported(DinoIDS.achievement_first_indigestion));
        Assert.True(Reported(DinoIDS.achievement_what_a_blast));
        Assert.True(Reported(DinoIDS.achievement_pillow_fight));
        Assert.True(Reported(DinoIDS.achievement_glutton));
        // dinoHeavy was preset to 3 above, and this achievement is still not reported.
        Assert.False(Reported(DinoIDS.achievement_heavy_artillery));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheClockRunsOutAndTheLevelIsLostOnce()
    {
        PlayerPrefs.SetInt("Level", 1);
        Load("GameScene");
        Engine.Frame();
        // Level 1 gets a 100 second clock, so the 105 seconds below run past it.
        Assert.Equal(100f, Find<GameOverCountDown>("GameManager").gameOverCountDownSeconds);
        Engine.Run(105f);
        Assert.True(GameObject.Find("Time Out").activeSelf);
        Assert.True(Find<Animator>("Death").GetBool("GameOver"));
        // The loss waits about four more seconds before it asks for GameOver.
        Engine.Run(4f);
        Assert.Equal(new[] { "GameScene", "GameOver" }, Asked);
        // loseCount stays at 1 even though frames keep running after the loss.
        Assert.Equal(1, PlayerPrefs.GetInt("loseCount"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void WithoutATimerTextTheClockStillRunsOut()
    {
        Scenes["GameScene"] = () =>
        {
            LevelScene.Build("GameScene");
            // The timer text is switched off while the scene is built, before any script looks it
            // up, so the clock must run out without anything to draw on.
            GameObject.Find("Level Timer").SetActive(false);
        };
        Play("GameScene", 1);
        Engine.Run(105f);
        Assert.Equal(new[] { "GameScene", "GameOver" }, Asked);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AFullHungerBarLosesOnce()
    {
        Play("GameScene", 1);
        Find<BarraHambre>("GameManager").Hungry = 99f;
        Shoot(BossBody, 1);
        // 99 + 2.5 = 101.5, which takes the bar past full.
        Assert.Equal(101.5f, Find<BarraHambre>("GameManager").Hungry);
        Engine.Run(5f);
        Assert.Equal(new[] { "GameScene", "GameOver" }, Asked);
        Assert.Equal(1, PlayerPrefs.GetInt("loseCount"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheCannonFiresTowardTheTapAndReloads()
    {
        Play("GameScene", 1);
        Dinnos dinnos = Find<Dinnos>("Dinnos");
        // The loaded dino sits under the cannon as a hidden trigger until it is fired.
        GameObject loaded = dinnos.nextDino;
        Assert.Equal("Cannon", loaded.transform.parent.name);
        Assert.True(loaded.GetComponent<Collider2D>().isTrigger);
        Assert.False(loaded.GetComponent<SpriteRenderer>().enabled);

        Engine.Tap(new Vector2(0f, 0f));
        Engine.Frame();
        Vector2 v = loaded.GetComponent<Rigidbody2D>().velocity;
        Assert.Null(loaded.transform.parent);
        Assert.False(loaded.GetComponent<Collider2D>().isTrigger);
        Assert.True(loaded.GetComponent<SpriteRenderer>().enabled);
        // Toward the tap at the origin.
        Assert.Equal(LevelScene.CannonPosition.y / LevelScene.CannonPosition.x, v.y / v.x, 1);
        Assert.Equal(30f, v.magnitude, 0);
        Assert.Null(dinnos.nextDino);
        // A shot starts the camera shake.
        Assert.True(Find<cameraShake>("Camera").shake > 0f);

        // A heavy pick flies slower and counts as heavy.
        dinnos.ListSelectedD.Add(4);
        // A second is enough for the cannon to reload and for the shake to return the camera to
        // (0, 0, -10).
        Engine.Run(1f);
        Assert.NotNull(dinnos.nextDino);
        Assert.Equal(new Vector3(0f, 0f, -10f), GameObject.Find("Camera").transform.position);
        Shoot(new Vector2(0f, 0f), 1);
        // The first shot counted as light and this second one, from the heavy pick, as heavy.
        Assert.Equal(1, PlayerPrefs.GetInt("dinoLight"));
        Assert.Equal(1, PlayerPrefs.GetInt("dinoHeavy"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ASpentCannonBreaksDropsItsDinoAndIsRepaired()
    {
        Play("GameScene", 1);
        CannonScript cannon = Find<CannonScript>("Cannon");
        Dinnos dinnos = Find<Dinnos>("Dinnos");
        GameObject dropped = dinnos.nextDino;
        // With no life left, the next shot breaks the cannon instead of firing.
        cannon.life = 0f;
        Shoot(Head, 1);
        // The dropped dino's animator state is -1 and the cannon lets go of it, so nextDino is
        // null.
        Assert.Equal(-1, dropped.GetComponent<Animator>().GetInteger("State"));
        Assert.Null(dinnos.nextDino);
        Assert.False(cannon.GetComponent<SpriteRenderer>().enabled);
        Assert.True(Find<Animator>("Dust").GetBool("Launch"));
        Assert.Equal(1, PlayerPrefs.GetInt("Destroy"));
        // After 2.5 seconds the cannon shows again with 19 life, and the dropped dino has been
        // destroyed, which is why it compares as false.
        Engine.Run(2.5f);
        Assert.True(cannon.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(19f, cannon.life);
        Assert.False(dropped);
        Assert.True(Find<DinoWinLose>("GameManager").accuracyDinos);
        Shoot(Head, 1);
        // The dino dropped by the broken cannon never hit, so only this head shot counts: hunger
        // reads 20, ten below the 30 that TheEffectsFollowThePlay waits on.
        Assert.Equal(20f, Find<BarraHambre>("GameManager").Hungry);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DropsCanBePickedUpAndTheIceFreezesTheBoss()
    {
        Play("GameScene", 1);
        ItemList items = Find<ItemList>("Items");
        // Item 10 of DinosItems drops a dino; tapping it adds 10 to the available picks.
        items.DinosItems[10].GetComponent<ItemFire>().crearItem(items.DinosItems[10]);
        Engine.Run(1f);
        GameObject dinoItem = GameObject.FindWithTag("Item");
        Engine.Tap(dinoItem.transform.position);
        Engine.Run(1f);
        Assert.False(dinoItem);
        Assert.Contains(10, Find<Dinnos>("Dinnos").ListAvailableD);

        // A tap takes the item under it, once, and leaves the other; a drop left alone goes.
        items.Items[0].GetComponent<ItemFire>().crearItem(items.Items[0]);
        items.Items[1].GetComponent<ItemFire>().crearItem(items.Items[1]);
        Engine.Run(1f);
        GameObject[] drops = GameObject.FindGameObjectsWithTag("Item");
        // The id of the tapped drop gives the PlayerPrefs key "Item[id]", which is set to 1 for it
        // and left at 0 for the other drop.
        int taken = drops[0].GetComponent<ItemTap>().id;
        Engine.Tap(drops[0].transform.position);
        Engine.Run(1f);
        Assert.False(drops[0]);
        Assert.True(drops[1]);
        Assert.Equal(1, PlayerPrefs.GetInt("Item[" + taken + "]"));
        Assert.Equal(0, PlayerPrefs.GetInt("Item[" + drops[1].GetComponent<ItemTap>().id + "]"));
        // The drop that was never tapped is gone six seconds later.
        Engine.Run(6f);
        Assert.False(drops[1]);

        // The pop prefab is tagged here so that the pops can be counted below.
        items.Items[5].GetComponent<powerUp>().pop.tag = "Pop";
        items.Items[5].GetComponent<ItemFire>().crearItem(items.Items[5]);
        items.Items[5].GetComponent<ItemFire>().crearItem(items.Items[5]);
        Engine.Run(1f);
        GameObject[] ices = GameObject.FindGameObjectsWithTag("PowerUp");
        Engine.Tap(ices[0].transform.position);
        Engine.Run(1f);
        Assert.False(ices[0]);
        Assert.True(ices[1]);
        // Tapping one ice leaves seven pops, freezes both the body and the head (flag 1) and shows
        // the boss's second child; ten seconds later all of this is undone.
        Assert.Equal(7, GameObject.FindGameObjectsWithTag("Pop").Length);
        GameObject boss = GameObject.FindWithTag("Enemy");
        Assert.Equal(1, boss.GetComponent<Body>().flag);
        Assert.Equal(1, Find<Cabeza>("Head").flag);
        Assert.True(boss.transform.GetChild(1).gameObject.activeSelf);
        Engine.Run(10f);
        Assert.Equal(0, boss.GetComponent<Body>().flag);
        Assert.Equal(0, Find<Cabeza>("Head").flag);
        Assert.False(boss.transform.GetChild(1).gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData("GameScene")]
    [InlineData("GameScene 1")]
    [InlineData("GameScene 2")]
    public void ASecondStunLastsItsTenSeconds(string scene)
    {
        Play(scene, 1);
        GameObject boss = GameObject.FindWithTag("Enemy");
        // Each boss uses one of three body classes, and they share no base type with a flag field,
        // so the flag is read and written by reflection.
        MonoBehaviour body = boss.GetComponent<Body>() ?? boss.GetComponent<BodySpino>() ?? (MonoBehaviour)boss.GetComponent<BodyPte>();
        System.Reflection.FieldInfo flag = body.GetType().GetField("flag");
        flag.SetValue(body, 1);
        // The first stun clears after ten seconds.
        Engine.Run(10.5f);
        Assert.Equal(0, flag.GetValue(body));
        flag.SetValue(body, 1);
        // The second stun is set right after the first one cleared. At 3 s it still holds, and it
        // clears only at 10.5 s in total, so nothing left from the first stun cuts it short.
        Engine.Run(3f);
        Assert.Equal(1, flag.GetValue(body));
        Assert.True(boss.transform.GetChild(1).gameObject.activeSelf);
        Engine.Run(7.5f);
        Assert.Equal(0, flag.GetValue(body));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheEffectsFollowThePlay()
    {
        PlayerPrefs.SetInt("Level", 1);
        Load("GameScene");
        SpriteRenderer sticker = GameObject.Find("Sticker 0").GetComponent<SpriteRenderer>();
        // The sticker is hidden until about four seconds in and is shown by the fifth.
        Engine.Run(3.9f);
        Assert.Equal(0f, sticker.color.a);
        Engine.Run(1f);
        Assert.Equal(1f, sticker.color.a);
        Engine.Tap(BossBody);
        // Frames run until hunger leaves the starting value of 30, which is when the dino reaches
        // the body, with a cap of 60 frames.
        for (int i = 0; i < 60 && Find<BarraHambre>("GameManager").Hungry == 30f; i++) Engine.Frame();
        Assert.Equal(Color.red, Find<Image>("Bone").color);
        Assert.Equal(1, Find<Animator>("Bloodmini").GetInteger("State"));
        Engine.Run(0.25f);
        // The red bone lasts under a quarter of a second.
        Assert.Equal(Color.white, Find<Image>("Bone").color);
        Engine.Run(0.5f);
        Shoot(Head, 4);
        Engine.Run(1f);
        // After the four-shot win the sticker is hidden again.
        Assert.Equal(0f, sticker.color.a);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheWinOfLevel25EndsTheGame()
    {
        Play("GameScene 4", 25);
        // Level 25 gets 79 seconds on the clock.
        Assert.Equal(79f, Find<GameOverCountDown>("GameManager").gameOverCountDownSeconds);
        Shoot(Head, 3);
        Engine.Run(7f);
        Assert.Equal(new[] { "GameScene 4", "The_End" }, Asked);
        Assert.True(Reported(DinoIDS.achievement_extintion));
        Assert.True(Reported(DinoIDS.achievement_feast));
        // Winning the last level ends the game: it asks for The_End, stores the level back at 1
        // and sets AllLevels.
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(1, PlayerPrefs.GetInt("AllLevels"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheOtherBossesPlayToTheNextScene()
    {
        Play("GameScene 2", 8);
        // Level 8 in the spino scene gets 134 seconds on the clock.
        Assert.Equal(134f, Find<GameOverCountDown>("GameManager").gameOverCountDownSeconds);
        GameObject spino = GameObject.FindWithTag("Enemy");
        // The spino's animator uses entry 1 of the boss-look controllers.
        Assert.Same(GameObject.Find("Boss Looks").GetComponent<LoadPlesioAnimator>().bodyAnimators[1], spino.GetComponent<Animator>().runtimeAnimatorController);
        Assert.True(spino.transform.position.y > -7f);

        // The ptero flies about, so each tap aims just above where its head is. A win of level 24
        // doesn't end the game.
        Engine.Reset();
        Asked.Clear();
        Play("GameScene 3", 24);
        // Its flight never reaches the dino loaded in the cannon.
        GameObject loaded = Find<Dinnos>("Dinnos").nextDino;
        Engine.Run(20f);
        Assert.True(loaded != null);
        // Twenty seconds of the ptero flying leave the same dino loaded and alive.
        Assert.Same(loaded, Find<Dinnos>("Dinnos").nextDino);
        Transform head = GameObject.FindWithTag("Enemy").transform.GetChild(0);
        // The head moves, so the test keeps shooting at its current position, up to 20 shots,
        // until the level is won.
        for (int i = 0; i < 20 && !Find<DinoWinLose>("GameManager").GameWin; i++)
        {
            Shoot(head.position + Vector3.up, 1);
        }
        Engine.Run(7f);
        Assert.Equal(new[] { "GameScene 3", "GameScene 4" }, Asked);
        // Level 24 advances to 25 in the next scene rather than ending the game.
        Assert.Equal(25, PlayerPrefs.GetInt("Level"));

        // From the last level scene, the next level is back in the first.
        Engine.Reset();
        Asked.Clear();
        Play("GameScene 4", 5);
        Shoot(Head, 3);
        Engine.Run(7f);
        Assert.Equal(new[] { "GameScene 4", "GameScene" }, Asked);
        // Level 5 in the last scene wraps around to the first scene and stores level 6.
        Assert.Equal(6, PlayerPrefs.GetInt("Level"));
        Assert.Empty(Engine.Errors);
    }
}
