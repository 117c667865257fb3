/*
 * Checks the timed online reward tiers and the main-screen buttons that open other screens. A
 * reward falls due every OnlineRewardInterval of game time. PlayerManager keeps the last tier
 * granted, and a launch resumes from the tier saved as LastGetRewardType.
 */
using UnityEngine;
using Xunit;

public class OnlineRewardTests
{
    [Fact]
    public void TiersFallDue_AreGranted_AndMarkedInHelp()
    {
        Play.Started();
        Engine.Advance(2 * CommonConfig.OnlineRewardInterval);

        Assert.Equal(OnlineRewardType.Level2, PlayerManager.Instance.LastGetRewardType);
        // Two intervals grant tier 1 for 10 and tier 2 for 20 magic coins, and the popup shows
        // only the last one.
        Assert.Equal(200 + 10 + 20, StaticData.currentTotalMagicCoin);
        Assert.Equal("Get [MagicCoin]  x 20", Play.Text("text_RewardNum"));
        Assert.Equal("Item_MagicCoin", Play.Picture("image_RewardItem"));
        Play.Click("_Canvas_OnlineReward/button_Close");
        Assert.False(Play.Shown(ObjectName._Canvas_OnlineReward));

        Play.Click("button_OnlineRewardHelp");
        // The help screen marks the two tiers already claimed and not the third.
        Assert.True(Play.Shown("getObject0"));
        Assert.True(Play.Shown("getObject1"));
        Assert.False(Play.Shown("getObject2"));
        Play.Click("_Canvas_OnlineRewardHelp/button_Close");
        Assert.False(Play.Shown(ObjectName._Canvas_OnlineRewardHelp));
    }

    [Fact]
    public void Restart_GoesOnFromSavedTier_AndLevel8RepeatsAfterLevel7()
    {
        Play.NewSave();
        PlayerPrefs.SetInt("LastGetRewardType", (int)OnlineRewardType.Level7);
        Play.Launch();
        Play.ClickStart();
        // After a saved Level7, both claims land on Level8, and each pays between 1 and 19 magic
        // coins.
        for (int claim = 0; claim < 2; claim++)
        {
            int before = StaticData.currentTotalMagicCoin;
            Engine.Advance(CommonConfig.OnlineRewardInterval);
            Assert.Equal(OnlineRewardType.Level8, PlayerManager.Instance.LastGetRewardType);
            Assert.InRange(StaticData.currentTotalMagicCoin - before, 1, 19);
        }
    }

    [Fact]
    public void MainScreen_OpensTheScreensNothingElseOpens()
    {
        Play.Started();
        foreach (string[] opener in new[]
        {
            new[] { "button_Shop", ObjectName._Canvas_Shop },
            new[] { "button_Collection", ObjectName._Canvas_Collection },
            new[] { "button_Help", ObjectName._Canvas_Help },
            new[] { "button_OnlineRewardHelp", ObjectName._Canvas_OnlineRewardHelp },
        })
        {
            // Each screen stays hidden until its own button is clicked.
            Assert.False(Play.Shown(opener[1]));
            Play.Click(opener[0]);
            Assert.True(Play.Shown(opener[1]));
        }
        Assert.NotNull(Canvas_Help.Instance);
    }
}
