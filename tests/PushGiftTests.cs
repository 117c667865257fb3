/*
 * Checks the gift box opened by a launch parameter: a remote push names a gift by id, and a local
 * push picks one from the days since the last saved reward day. LocalPush writes the saved reward
 * days between Launch and the start click. The canvas then already exists to give today's day
 * number, and the gift is chosen after the days are written. Opening the box grants the items,
 * reports the gift name and refuses a second open; closing it returns to the game screen.
 */
using UnityEngine;
using Xunit;

public class PushGiftTests
{
    /// <summary>Launches with the last reward day that many days back (none when null).</summary>
    private static void LocalPush(int? daysBack)
    {
        Play.NewSave();
        Play.Launch("PushGift");
        if (daysBack != null)
        {
            int today = Play.Get<Canvas_PushGift>(ObjectName._Canvas_PushGift).GetToday();
            // Saves two reward days, 20 days back and daysBack days back; with daysBack 4 and
            // today 100 this writes 80,96.
            PlayerPrefs.SetString("rewarddays", (today - 20) + "," + (today - daysBack));
        }
        Play.ClickStart();
    }

    [Fact]
    public void RemotePush_OpensGiftById_AndGrantsEveryItem()
    {
        Play.Started("PushGiftAll:10");
        Assert.True(Play.Shown(ObjectName._Canvas_PushGift));
        Assert.Equal(StaticData.GameState.PushGift, StaticData.currentGameState);
        Assert.Equal("Item_MagicCoin", Play.Picture("slot0/itemIcns0"));
        Assert.Equal("x2", Play.Text("slot1/itemNames1"));
        Assert.True(Play.Shown("slot2"));
        // Gift 10 fills three slots and hides the fourth.
        Assert.False(Play.Shown("slot3"));

        Play.Click("button_GiftBoxOpen");
        Assert.True(Play.Get<Animator>(ObjectName._Canvas_PushGift).GetBool("OpenBox"));
        // Opening grants 100 magic coins, two boards and one Item_Slot, and the award shows the
        // Item_Slot.
        Assert.Equal(200 + 100, StaticData.currentTotalMagicCoin);
        Assert.Equal(2, StaticData.boardCount);
        Assert.Equal("2", Play.Text("text_BoardCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("Item_Slot"));
        Assert.Equal("Item_Slot", Play.Picture("image_Award"));
        Assert.Equal("x1", Play.Text("text_Award"));
        Assert.Contains("Gift/Push/Weekend gift", GoogleAnalyticsV4.instance.events);
        // The box opens only once; a second click fails and grants nothing.
        Assert.False(Scene.Click("button_GiftBoxOpen"));
        Assert.Equal(200 + 100, StaticData.currentTotalMagicCoin);

        Play.Click("button_GiftBoxClose");
        Assert.False(Play.Shown(ObjectName._Canvas_PushGift));
        Assert.Equal(StaticData.GameState.GameUI, StaticData.currentGameState);
    }

    [Fact]
    public void OtherLaunchParameter_OpensNoGift_AndTheGameStarts()
    {
        Play.Started("Share");
        // A launch parameter other than the gift ones opens no gift, and the normal first start
        // runs.
        Assert.False(Play.Shown(ObjectName._Canvas_PushGift));
        Assert.Equal(200, StaticData.currentTotalCoins);
        Assert.True(Play.Shown(ObjectName._Canvas_NewSlots));
    }

    [Fact]
    public void LocalPush_GivesTheGiftForTheDaysAway()
    {
        LocalPush(4);
        Assert.True(Play.Shown(ObjectName._Canvas_PushGift));
        Play.Click("button_GiftBoxOpen");
        Assert.Contains("Gift/Push/Missed you", GoogleAnalyticsV4.instance.events);
        // Four days away gives 100 coins, 20 magic coins and one board.
        Assert.Equal(200 + 100, StaticData.currentTotalCoins);
        Assert.Equal(200 + 20, StaticData.currentTotalMagicCoin);
        Assert.Equal("1", Play.Text("text_BoardCount"));
    }

    [Fact]
    public void LocalPush_PicksLargestFittingThreshold_OrClosesWithNone()
    {
        // Eight days away picks a different gift, holding a prize box, and the push count reads 2.
        LocalPush(8);
        Play.Click("button_GiftBoxOpen");
        Assert.Contains("Gift/Push/Long time no see", GoogleAnalyticsV4.instance.events);
        Assert.Equal(1, PlayerPrefs.GetInt("Item_PrizeBox"));
        Assert.Equal("2", Play.Text("text_PushCount"));

        // With no saved reward days no gift opens, and the game screen follows.
        LocalPush(null);
        Assert.False(Play.Shown(ObjectName._Canvas_PushGift));
        Assert.Equal(StaticData.GameState.GameUI, StaticData.currentGameState);
    }
}
