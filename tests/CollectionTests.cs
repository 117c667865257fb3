/*
 * Drives the collection album through the scene and checks its selling, level-up and lookup rules
 * against saved item counts. Each test seeds counts with Owned before Launch so the game reads
 * them on start, then clicks through the album and checks coins, counts, levels and the events
 * reported to analytics.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CollectionTests
{
    private static GameLogic Logic
    {
        get { return MonoBehaviourSingleton<GameLogic>.Instance; }
    }

    /// <summary>
    /// Writes a saved count under the CollectionItem key; the album reads these counts again
    /// whenever it is opened, as the last steps of the first test show.
    /// </summary>
    private static void Owned(int itemID, int count)
    {
        PlayerPrefs.SetInt("CollectionItem" + itemID, count);
    }

    [Fact]
    public void Album_SellsAnItem_ThenLevelsUpAFullCollection()
    {
        Play.NewSave();
        Owned(1, 2);
        Owned(2, 1);
        Owned(3, 1);
        Play.Launch();
        Play.ClickStart();
        Play.Click("button_Collection");
        Assert.Equal(StaticData.GameState.Collection, StaticData.currentGameState);
        Assert.True(Play.Shown("row3"));
        Assert.False(Play.Shown("row4"));
        // Slot 0 of row 0 shows item 1's count, and slot 2 of the same row shows item 3's.
        Assert.Equal("x2", Play.Text("row0/button_Items0/text_ItemCounts0"));
        Assert.False(Play.Shown("row0/button_Items3"));

        Play.Click("row0/button_Items0");
        Assert.Equal("Collection_Shell", Play.Picture("image_Sell"));
        Play.Click("button_Sell");
        Assert.False(Play.Shown("go_SellCollectionItem"));
        // Selling one item 1 adds 10 coins to the new save's 200 and leaves one item 1.
        Assert.Equal(200 + 10, StaticData.currentTotalCoins);
        Assert.Equal("x1", Play.Text("row0/button_Items0/text_ItemCounts0"));
        Assert.Contains("sell/clickSell/collectionItem1", GoogleAnalyticsV4.instance.events);

        Play.Click("row0/button_Buff");
        Assert.Equal("Coins from the pusher +5%", Play.Text("text_BuffDes"));
        // With items 1, 2 and 3 all owned, the row reaches Lv.1 and item 3's count drops from 1 to
        // 0.
        Play.Click("button_LevelUp");
        Assert.Equal("Lv.1", Play.Text("row0/text_Level"));
        Assert.Equal("x0", Play.Text("row0/button_Items2/text_ItemCounts2"));
        Assert.Contains("buttons/mainmenu/upCollection01", GoogleAnalyticsV4.instance.events);

        Play.Click("_Canvas_Collection/button_Close");
        Assert.Equal(StaticData.GameState.GameUI, StaticData.currentGameState);
        Owned(5, 4);
        Play.Click("button_Collection");
        // Row 1's second slot reads item 5's count, written while the album was closed.
        Assert.Equal("x4", Play.Text("row1/button_Items1/text_ItemCounts1"));
    }

    [Fact]
    public void MissingOrUnownedItems_AreRefused()
    {
        Play.NewSave();
        Owned(1, 1);
        Owned(2, 1);
        Play.Launch();
        Play.ClickStart();
        Play.Click("button_Collection");
        Play.Click("row0/button_Buff");
        // Item 3 is unowned, so the button is disabled and a direct call is refused as well,
        // leaving the count and the level unchanged.
        Assert.False(Play.Get<Button>("button_LevelUp").interactable);
        Assert.False(Logic.CollectionLevelUp(1));
        Assert.Equal(1, PlayerPrefs.GetInt("CollectionItem1"));
        Assert.Equal(0, Logic.GetCollectionLevel(1));

        Play.Click("button_CloseLevelUp");
        Play.Click("row0/button_Items2");
        // Selling an item with a count of 0 pays nothing and leaves its count at 0.
        Play.Click("button_Sell");
        Assert.Equal(200, StaticData.currentTotalCoins);
        Assert.Equal(0, PlayerPrefs.GetInt("CollectionItem3"));
    }

    [Fact]
    public void UnknownIds_GiveNull()
    {
        Play.Started();
        Assert.NotNull(Logic.GetCollectionInfoByID(1));
        // IDs outside the data, here 0 and 999, give null from both lookups and false from the
        // level-up check.
        Assert.Null(Logic.GetCollectionInfoByID(0));
        Assert.Null(Logic.GetCollectionItemInfoByID(999));
        Assert.False(Logic.CheckCollectionLevelUp(999));
    }
}
