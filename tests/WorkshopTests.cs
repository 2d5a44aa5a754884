/*
 * Tests for the cannon workshop: crafting a cannon spends items counted in PlayerPrefs, a crafted
 * cannon can be selected, a collection achievement is reported, and a store purchase unlocks a
 * cannon only once paid. The constructor registers a "Workshop" scene builder, and each Load runs
 * it again, so the fields always point at the newest objects. Each test seeds PlayerPrefs, loads
 * the scene and runs one frame before calling craftCannon, clickCheckBox or BuyProductTransform.
 * Reloading the scene checks that the state kept in PlayerPrefs survives.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The cannon workshop and buying cannons, on a workshop screen built from the game's classes.</summary>
public class WorkshopTests : Game
{
    /// <summary>
    /// Sized 21 so entries are indexed by their craft id (1 and 20); other slots stay null.
    /// </summary>
    readonly CraftButton[] crafts = new CraftButton[21];
    ShowItem[] needs;
    Scrollbar[] bars;
    GameObject firstMark;
    Purchaser store;
    /// <summary>
    /// Read only while the scene builds, so a test must set it before calling Load.
    /// </summary>
    bool withStore;

    public WorkshopTests()
    {
        Scenes["Workshop"] = () =>
        {
            New("Manager").AddComponent<AchievementMan>();
            New("Cannons").AddComponent<GameControllerCannons>();
            New("Crafts").AddComponent<CraftSelect>();
            GameObject first = New("Cannon 1");
            first.AddComponent<AudioSource>();
            first.AddComponent<SelectCannon>();
            first.AddComponent<check1>();
            firstMark = Mark(first);
            // Craft 1 needs 3 of item 3; craft 20 needs 2 of item 4.
            needs = new[] { Craft(1, 3, 3), Craft(20, 4, 2) };
            bars = new Scrollbar[3];
            for (int t = 1; t <= 3; t++)
            {
                bars[t - 1] = New("Bar " + t).AddComponent<Scrollbar>();
                barras_Cannons b = bars[t - 1].gameObject.AddComponent<barras_Cannons>();
                b.Barra = bars[t - 1];
                b.tipo = t;
                b.porcentaje = new[] { 50f, 6f, 30f }[t - 1];
            }
            if (withStore) store = New("Store").AddComponent<Purchaser>();
        };
    }

    /// <summary>
    /// Adds a hidden child tagged "CheckMark" and returns it, so a test can see whether that box is
    /// the selected one.
    /// </summary>
    static GameObject Mark(GameObject box)
    {
        GameObject mark = New("Check", box);
        mark.tag = "CheckMark";
        mark.SetActive(false);
        return mark;
    }

    // A workshop entry: child 1 the cannon image, child 2 locked, child 3 the check box, 4 and 5 buy/craft.
    ShowItem Craft(int id, int item, int required)
    {
        GameObject o = New("Craft " + id);
        o.AddComponent<Image>();
        o.AddComponent<AudioSource>();
        Button button = o.AddComponent<Button>();
        CraftButton c = crafts[id] = o.AddComponent<CraftButton>();
        c.IDCraft = id;
        c.IDPurchase = id == 1 ? "cannon_ambar" : "cannon_volcano";
        c.idreq1 = item;
        c.reqItem1 = required;
        c.idreq2 = c.idreq3 = -1;
        // Six children make GetChild(0) to GetChild(5) valid, matching the layout described above.
        for (int i = 0; i < 6; i++) New("Part " + i, o);
        // The cannon image starts transparent; the first test expects it to turn white once the
        // cannon is crafted.
        o.transform.GetChild(1).gameObject.AddComponent<Image>().color = Color.clear;
        GameObject box = o.transform.GetChild(3).gameObject;
        box.AddComponent<AudioSource>();
        box.AddComponent<SelectCannon>();
        Mark(box);
        // The check box starts hidden; Crafted counts a craft as done once this box is active.
        box.SetActive(false);
        ShowItem need = New("Need " + id).AddComponent<ShowItem>();
        need.idItem = item;
        need.required = required;
        need.items = need.gameObject.AddComponent<Text>();
        need.craftButton = button;
        return need;
    }

    /// <summary>
    /// True when the check box (child 3) is shown and the locked child (child 2) is hidden.
    /// </summary>
    static bool Crafted(CraftButton c)
    {
        return c.transform.GetChild(3).gameObject.activeSelf && !c.transform.GetChild(2).gameObject.activeSelf;
    }

    [Fact]
    public void CraftingACannonSpendsItemsAndItCanBeChosen()
    {
        // 5 of item 3 covers craft 1's cost of 3 and leaves 2.
        PlayerPrefs.SetInt("Item[3]", 5);
        Load("Workshop");
        Engine.Frame();
        Assert.True(firstMark.activeSelf);
        Assert.All(bars, b => Assert.Equal(0.5f, b.size, 3));
        Assert.Equal("5", needs[0].items.text);
        Assert.Equal(Color.green, needs[0].items.color);
        Assert.Equal(Color.red, needs[1].items.color);
        Assert.False(needs[1].craftButton.interactable);

        // There is no item 4, so craft 20 must stay locked.
        crafts[20].craftCannon();
        Assert.False(Crafted(crafts[20]));
        crafts[1].craftCannon();
        Assert.True(Crafted(crafts[1]));
        Assert.Equal(Color.white, crafts[1].transform.GetChild(1).GetComponent<Image>().color);
        Assert.Equal(2, PlayerPrefs.GetInt("Item[3]"));
        // Running 1.1 seconds lets the need text refresh; 2 left is below the 3 required, so the
        // button turns off.
        Engine.Run(1.1f);
        Assert.Equal("2", needs[0].items.text);
        Assert.False(needs[0].craftButton.interactable);

        // Choosing cannon 2 should set Cannon2 to 1, Cannon1 to 0 and hide the first cannon's
        // mark.
        crafts[1].transform.GetChild(3).GetComponent<SelectCannon>().clickCheckBox(2);
        Assert.False(firstMark.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Cannon2"));
        Assert.Equal(0, PlayerPrefs.GetInt("Cannon1"));

        Load("Workshop");
        Engine.Frame();
        Assert.True(Crafted(crafts[1]));
        Assert.True(crafts[1].transform.GetChild(3).GetChild(0).gameObject.activeSelf);
        Assert.False(firstMark.activeSelf);
        Assert.False(Crafted(crafts[20]));
        Assert.Empty(Social.Progress);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ARecipeWithASecondItemNeedsEnoughOfBoth()
    {
        PlayerPrefs.SetInt("Item[4]", 5);
        PlayerPrefs.SetInt("Item[0]", 1);
        Load("Workshop");
        Engine.Frame();
        // Set after the frame so only this craft gains a second cost: 2 of item 0, while only 1 is
        // held.
        crafts[20].idreq2 = 0;
        crafts[20].reqItem2 = 2;
        crafts[20].craftCannon();
        Assert.False(Crafted(crafts[20]));
        Assert.Equal(5, PlayerPrefs.GetInt("Item[4]"));
        Assert.Equal(1, PlayerPrefs.GetInt("Item[0]"));

        // With 3 of item 0, crafting spends 2 of each: item 4 goes from 5 to 3 and item 0 from 3
        // to 1.
        PlayerPrefs.SetInt("Item[0]", 3);
        crafts[20].craftCannon();
        Assert.True(Crafted(crafts[20]));
        Assert.Equal(3, PlayerPrefs.GetInt("Item[4]"));
        Assert.Equal(1, PlayerPrefs.GetInt("Item[0]"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AllCannonsAchievementOnlyWhenAllTwentyAreCraftedAndOnce()
    {
        // Crafts 2 to 19 are saved as done and craft 1 is not, so crafting 1 and then 20 completes
        // all twenty.
        for (int i = 1; i < 20; i++) PlayerPrefs.SetInt("craft" + i, i == 1 ? 0 : 1);
        PlayerPrefs.SetInt("Item[3]", 6);
        PlayerPrefs.SetInt("Item[4]", 2);
        Load("Workshop");
        Engine.Frame();
        crafts[1].craftCannon();
        Assert.Empty(Social.Progress);
        crafts[20].craftCannon();
        Assert.Equal(new[] { DinoIDS.achievement_collection }, Social.Progress.Select(p => p.id));

        Load("Workshop");
        Engine.Frame();
        // After a reload, crafting again must not add a second report.
        crafts[1].craftCannon();
        Assert.Single(Social.Progress);
        Assert.Empty(Engine.Errors);
    }

    // The store controller is static and outlives Engine.Reset, so the unpaid and paid cases share one test.
    [Fact]
    public void ACannonIsGivenOnlyWhenThePurchaseIsPaid()
    {
        withStore = true;
        PlayerPrefs.SetInt("Item[3]", 5);
        Load("Workshop");
        Engine.Frame();
        // The product is not marked paid yet, so nothing may unlock.
        store.BuyProductTransform(crafts[1].transform);
        Assert.False(Crafted(crafts[1]));
        Assert.Equal(0, PlayerPrefs.GetInt("craft1"));

        UnityEngine.Purchasing.UnityPurchasing.MarkPaid("cannon_ambar");
        store.BuyProductTransform(crafts[1].transform);
        Assert.True(Crafted(crafts[1]));
        Assert.Equal(1, PlayerPrefs.GetInt("craft1"));
        // A paid purchase unlocks the cannon without spending items.
        Assert.Equal(5, PlayerPrefs.GetInt("Item[3]"));
        Assert.False(Crafted(crafts[20]));
        Assert.Empty(Engine.Errors);
    }
}
