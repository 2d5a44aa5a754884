/*
 * Checks the dino selection screen against a scene put together in the constructor. That scene has
 * fifteen slots, each with a disabled button and a sticker image, and an info panel of sixteen
 * children whose last one holds a text label. It also has 68 entries in each of the two sticker
 * sprite lists, fifteen big images, a count text and a start button that begins switched off.
 * Unlocked dinos come from "Dinnos[i]" flags in PlayerPrefs. The first test picks three dinos,
 * removes one and picks it again, then plays level 1. The second test checks that milestone
 * achievements are reported once each across later loads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The dino selection screen, built from the game's classes as the scene would be.</summary>
public class CollectionTests : Game
{
    /// <summary>
    /// Set by the scene builder, so it always holds the screen from the latest load of "Selection".
    /// </summary>
    SeleccionDinos screen;

    public CollectionTests()
    {
        // Registered in Scenes, so the builder set up by Game runs this each time "Selection" is
        // asked for, making fresh objects on every load.
        Scenes["Selection"] = () =>
        {
            Traductor trd = New("Traductor").AddComponent<Traductor>();
            New("Canvas");
            New("Manager").AddComponent<AchievementMan>();
            GameObject list = New("DinosList");
            for (int i = 0; i < 15; i++)
            {
                GameObject slot = New("Slot " + i, list);
                slot.AddComponent<Image>();
                slot.AddComponent<Button>().enabled = false;
                New("Sticker", slot).AddComponent<Image>();
            }
            GameObject info = New("InforDinos");
            for (int i = 0; i < 16; i++) New("Info " + i, info);
            // The label sits under child 15, the last of the sixteen; the tests read the select
            // button's text there, "use" or "remove".
            New("Label", info.transform.GetChild(15).gameObject).AddComponent<Text>();
            GameObject o = New("SeleccionDinos");
            o.AddComponent<traduceme>().Trd = trd;
            screen = o.AddComponent<SeleccionDinos>();
            screen.DinosList = list;
            screen.available = new Sprite();
            screen.selected = new Sprite();
            screen.infd = info.AddComponent<InforDinos>();
            for (int i = 0; i < 68; i++)
            {
                screen.Stickers.Add(new Sprite());
                screen.StickersG.Add(new Sprite());
            }
            for (int i = 0; i < 15; i++) screen.DinoImage.Add(New("Big " + i).AddComponent<Image>());
            screen.dinnos = New("Dinnos").AddComponent<Dinnos>();
            screen.noDinos = New("Count").AddComponent<Text>();
            screen.buttonStart = New("Start Button").AddComponent<Button>();
            screen.buttonStart.interactable = false;
        };
    }

    /// <summary>
    /// Reads from the current screen, so after a reload it returns the new slots.
    /// </summary>
    Transform Slot(int i)
    {
        return screen.DinosList.transform.GetChild(i);
    }

    [Fact]
    public void ThreePicksStartTheLevelAndReachTheCannon()
    {
        // Eleven dinos are unlocked: 0 to 9, and 15.
        for (int i = 0; i < 10; i++) PlayerPrefs.SetInt("Dinnos[" + i + "]", 1);
        PlayerPrefs.SetInt("Dinnos[15]", 1);
        Load("Selection");
        Engine.Run(2.1f);
        Assert.True(Slot(0).GetComponent<Button>().enabled);
        Assert.Same(screen.available, Slot(0).GetComponent<Image>().sprite);
        Assert.False(Slot(4).GetComponent<Button>().enabled);
        Assert.Equal("0/3", screen.noDinos.text);

        // UpdateDino shows a dino and Select adds it to the picks or takes it out; the count text
        // follows as picks over 3, for example "1/3".
        screen.UpdateDino(0);
        screen.Select();
        Assert.Equal("1/3", screen.noDinos.text);
        Assert.Equal("remove", screen.infd.transform.GetChild(15).GetChild(0).GetComponent<Text>().text);
        Assert.Same(screen.selected, Slot(0).GetComponent<Image>().sprite);
        // Showing dino 15 sets the first slot's sticker and the first big image to entry 1 of the
        // two sticker lists.
        screen.UpdateDino(15);
        Assert.Same(screen.Stickers[1], Slot(0).GetChild(0).GetComponent<Image>().sprite);
        Assert.Same(screen.StickersG[1], screen.DinoImage[0].sprite);
        // The start button stays off until the third pick, and the test checks this before each of
        // the last two picks.
        foreach (int d in new[] { 1, 2 })
        {
            Assert.False(screen.buttonStart.interactable);
            screen.UpdateDino(d);
            screen.Select();
        }
        Assert.Equal("3/3", screen.noDinos.text);
        Assert.True(screen.buttonStart.interactable);
        // Select on a picked dino takes it out again.
        screen.Select();
        Assert.Equal("2/3", screen.noDinos.text);
        Assert.Equal("use", screen.infd.transform.GetChild(15).GetChild(0).GetComponent<Text>().text);
        Assert.False(screen.buttonStart.interactable);
        Assert.DoesNotContain(2, Find<Dinnos>("Dinnos").ListSelectedD);
        screen.Select();
        // The picks are compared after sorting, so the order in which they sit in ListSelectedD
        // does not matter.
        Assert.Equal(new[] { 1, 2, 15 }, Find<Dinnos>("Dinnos").ListSelectedD.OrderBy(d => d));

        // Plays level 1 after the picks; before each of four shots, the next dino to fire must be
        // a clone of one of the three picked dinos.
        Play("GameScene", 1);
        string[] picks = { "Dino 15(Clone)", "Dino 1(Clone)", "Dino 2(Clone)" };
        for (int shot = 0; shot < 4; shot++)
        {
            Assert.Contains(Find<Dinnos>("Dinnos").nextDino.name, picks);
            Shoot(Head, 1);
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MilestonesAreReportedOnceOnLaterLoadsToo()
    {
        // With dinos 0 to 29 unlocked, the first load reports exactly two milestones, in this
        // order.
        for (int i = 0; i < 30; i++) PlayerPrefs.SetInt("Dinnos[" + i + "]", 1);
        Load("Selection");
        Engine.Run(2.1f);
        Assert.Equal(new[] { DinoIDS.achievement_exhibition, DinoIDS.achievement_museum }, Social.Progress.Select(p => p.id));

        for (int i = 30; i < 52; i++) PlayerPrefs.SetInt("Dinnos[" + i + "]", 1);
        Find<Dinnos>("Dinnos").UpdateDinnos();
        // The first of two loads after saving flags up to 51 adds only the explorer milestone. The
        // second load adds nothing, and neither load repeats the earlier two.
        for (int load = 0; load < 2; load++)
        {
            Load("Selection");
            Engine.Run(2.1f);
        }
        Assert.Equal(new[] { DinoIDS.achievement_exhibition, DinoIDS.achievement_museum, DinoIDS.achievement_explorer },
            Social.Progress.Select(p => p.id));
        Assert.Empty(Engine.Errors);
    }
}
