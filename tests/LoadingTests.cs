/*
 * Checks the loading screen's progress bar and start button, then what the first click on start
 * sets up: starting currencies, the first-launch gift, offline coins and the first screen.
 * Engine.Advance moves time. Each Launch resets the game's static state, so any value a test
 * forces into StaticData must be written after Launch.
 */
using System;
using UnityEngine;
using Xunit;

public class LoadingTests
{
    [Fact]
    public void StartButton_ShowsAfterFullBar_AndStartsTheGame()
    {
        Play.NewSave();
        Play.Launch();
        // After one second the bar already reads 100%, yet the start button waits two more
        // seconds.
        Engine.Advance(1);
        Assert.Equal("100%", Play.Text("sliderbg/num"));
        Assert.False(Play.Shown("start_Btn"));
        Engine.Advance(2);
        Assert.True(Play.Shown("start_Btn"));
        Assert.False(Play.Shown("sliderbg"));

        Play.Click("start_Btn");

        Assert.False(Play.Shown(ObjectName._Canvas_Loading));
        Assert.Null(GameObject.FindGameObjectWithTag("_Loading_Start"));
        Assert.True(StaticData.isCanStartGame);
        Assert.True(StaticData.Guide_3);
        Assert.Equal(200, StaticData.currentTotalCoins);
        Assert.Equal(200, StaticData.currentTotalMagicCoin);
        Assert.True(Play.Shown(ObjectName._Canvas_NewSlots));
        Assert.Equal(1, PlayerPrefs.GetInt("SlotStep"));
        // The ad manager only records what it would do; the offer of more games comes only after
        // GetMoreGameDelay.
        Assert.Contains("would report the screen Gaming", MonoBehaviourSingleton<AdManager>.Instance.said);
        Engine.Advance(CommonConfig.GetMoreGameDelay);
        Assert.Contains("would offer more games", MonoBehaviourSingleton<AdManager>.Instance.said);
    }

    [Fact]
    public void FirstLaunchGift_OnlyWhereShort_AndNeverAgain()
    {
        Play.NewSave();
        PlayerPrefs.SetInt("currentTotalCoins", 150);
        PlayerPrefs.SetInt("currentTotalMagicCoin", 50);
        Play.Launch();
        Play.ClickStart();
        // With 150 coins and 50 magic coins saved, magic coins rise by 200 to 250 and coins stay
        // at 150.
        Assert.Equal(150, StaticData.currentTotalCoins);
        Assert.Equal(250, StaticData.currentTotalMagicCoin);

        CalculateTotalCoin.addMagicOrCoin(0, -100);
        Play.Launch();
        Play.ClickStart();
        // Spending 100 coins leaves 50, and the second launch gives no gift even though coins are
        // now short.
        Assert.Equal(50, StaticData.currentTotalCoins);
        Assert.Equal(250, StaticData.currentTotalMagicCoin);
    }

    [Fact]
    public void OfflineReward_PaysForTheTimeAway_UpToTheCap()
    {
        Play.NewSave();
        PlayerPrefs.SetInt("playerGuide", 1);
        StaticData.SaveTime("LastOnlineTime", DateTime.Now.AddMinutes(-30.5));
        Play.Launch();
        Play.ClickStart();
        // Being away 30.5 minutes pays for 30 whole minutes of offline coins.
        Assert.Equal(30 * CommonConfig.OfflineCoinsPerMinute, StaticData.currentTotalCoins);

        StaticData.SaveTime("LastOnlineTime", DateTime.Now.AddDays(-3));
        Play.Launch();
        Play.ClickStart();
        // Three days away pays only OfflineCoinsMax on top of the earlier reward.
        Assert.Equal(30 * CommonConfig.OfflineCoinsPerMinute + CommonConfig.OfflineCoinsMax, StaticData.currentTotalCoins);
    }

    [Fact]
    public void Bar_StopsShortOfFull_UntilSettingsAreLoaded()
    {
        Play.NewSave();
        Play.Launch();
        // Set after Launch, since Launch clears it with the rest of StaticData; while it is false
        // the bar halts at 98 or 99%.
        StaticData.isCanNext = false;
        Engine.Advance(60);
        Assert.Contains(Play.Text("sliderbg/num"), new[] { "98%", "99%" });
        Assert.False(Play.Shown("start_Btn"));

        StaticData.isCanNext = true;
        Engine.Advance(3);
        Assert.Equal("100%", Play.Text("sliderbg/num"));
        Assert.True(Play.Shown("start_Btn"));
    }
}
