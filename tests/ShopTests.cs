/*
 * Drives the shop through its tabs and checks prices, confirmation, currency labels, purchase
 * cooldowns and the buttons that link to other apps. Every purchase goes through Buy, which clicks
 * a slot and then OK on the confirm dialog, as a player would. Each tab shows its own currency in
 * text_MoneyType, refreshed after a purchase. A slot on cooldown refuses clicks and shows its
 * remaining time; the cooldown's start time is saved and read back on launch.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Clicks a slot, then confirms in the dialog that slot opens.
    /// </summary>
    private static void Buy(string slot)
    {
        Play.Click(slot);
        Play.Click("button_OK");
    }

    [Fact]
    public void BuysOnCoinAndMagicCoinTabs_StartTheCooldown()
    {
        Play.Started();
        Play.Click("button_Shop");
        Assert.Equal(StaticData.GameState.Shop, StaticData.currentGameState);
        Assert.Equal("200", Play.Text("text_MoneyType"));

        Play.Click("button_BuyItem2");
        Assert.Equal("Buy [Item_MagicCoin] x 10 for 200 [Coin]?", Play.Text("text_Content"));
        // The player animator's Anger flag is already set once the confirm dialog opens.
        Assert.True(PlayerAnimator.Instance.GetComponent<Animator>().GetBool("Anger"));
        Play.Click("button_OK");
        Assert.False(Play.Shown(ObjectName._canvas_tooltip_confirm));
        // This buy spends all 200 starting coins for 10 magic coins.
        Assert.Equal(0, StaticData.currentTotalCoins);
        Assert.Equal(210, StaticData.currentTotalMagicCoin);
        Assert.Equal("0", Play.Text("text_MoneyType"));

        Play.Click("bShopTab2");
        Buy("button_BuyItem1");
        // The first slot of tab 2 costs 20 magic coins and starts its cooldown.
        Assert.Equal(190, StaticData.currentTotalMagicCoin);
        Assert.Equal("190", Play.Text("text_MoneyType"));
        Assert.Equal("1", Play.Text("text_PushCount"));
        Assert.True(Play.Shown("cd_black1"));
        // The remaining time is written as hours:minutes:seconds without zero padding, starting at
        // 8:0:0, so a slow tick may already show 7:59.
        Assert.Matches(new Regex("^(8:0:0|7:59:[0-9]+)$"), Play.Text("tTimeText1"));
        Assert.False(Play.Shown("tTimeText2"));

        Play.Launch();
        // Launch clears the statics, so an equal, non-default value shows the cooldown start was
        // reloaded from the save.
        Assert.Equal(StaticData.MagicCoinShopItem1, StaticData.LoadTime("MagicCoinShopItem1"));
        Assert.NotEqual(default, StaticData.MagicCoinShopItem1);
    }

    [Fact]
    public void Cooldown_BlocksTheSlot_OtherTabsClearIt()
    {
        Play.Started();
        Play.Click("button_Shop");
        Play.Click("bShopTab2");
        Buy("button_BuyItem1");
        // A slot on cooldown refuses the click.
        Assert.False(Scene.Click("button_BuyItem1"));

        // Moving the cooldown start 100.5 seconds back makes the next tick show 7:58:20 left.
        StaticData.MagicCoinShopItem1 = DateTime.Now.AddSeconds(-100.5);
        Engine.Advance(1);
        Assert.Equal("7:58:20", Play.Text("tTimeText1"));

        Play.Click("bShopTab3");
        Assert.True(Play.Shown("obj_ShopMoney"));
        Play.Click("bShopTab1");
        // Switching tabs hides the timer and the money panel, and the first slot of tab 1 takes
        // clicks.
        Assert.False(Play.Shown("tTimeText1"));
        Assert.False(Play.Shown("obj_ShopMoney"));
        Play.Click("button_BuyItem1");

        PlayerPrefs.SetInt(CommonConfig.RedDiamondName, 7);
        // The label reads the red diamond count saved under RedDiamondName, here 7.
        Canvas_ShopNew.Instance.showCoinNumber(8, 0);
        Assert.Equal("7", Play.Text("text_MoneyType"));
    }

    [Fact]
    public void GreenGemBuy_PaysSharedValue_AndIsRefusedWhenShort()
    {
        Play.NewSave();
        PlayerPrefs.SetInt(CommonConfig.GreenDiamondName, 5);
        Play.Launch();
        Play.ClickStart();
        Play.Click("button_Shop");
        Play.Click("bShopTab3");
        Assert.Equal("5", Play.Text("text_MoneyType"));
        Buy("button_BuyItem2");
        // Buying the second green gem item spends 4 of the 5 green diamonds in the shared value
        // and adds one board.
        Assert.Equal(1, GoogleAnalyticsV4.instance.GetShareValue(CommonConfig.GreenDiamondName, 0));
        Assert.Equal("1", Play.Text("text_MoneyType"));
        Assert.Equal("1", Play.Text("text_BoardCount"));

        Buy("button_BuyItem1");
        // With 1 left, the first item is refused: the dialog says so, nothing is spent and the
        // push count stays 0.
        Assert.Equal("Not enough [GreenDiamond]", Play.Text("text_Content"));
        Assert.Equal(1, GoogleAnalyticsV4.instance.GetShareValue(CommonConfig.GreenDiamondName, 0));
        Assert.Equal("0", Play.Text("text_PushCount"));
        Play.Click("button_Cancel");
        Assert.False(Play.Shown(ObjectName._canvas_tooltip_confirm));
    }

    [Fact]
    public void LinkButtons_OpenStoreWhenNotInstalled_ElseTheApp()
    {
        Play.Started();
        Play.Click("button_Shop");
        Play.Click("bShopTab3");
        Play.Click("button_gotoHttp1");
        // The linked package is not installed, so the game keeps it as the awaited package and
        // opens its store page.
        Assert.Equal("com.ZM.CoinPusher02", MonoBehaviourSingleton<GameLogic>.Instance.WaitDownloadPackageName);
        Assert.Contains("would open the store page of com.ZM.CoinPusher02", MonoBehaviourSingleton<AdManager>.Instance.said);
        Assert.Contains("buttons/click/MoreDiamaonds", GoogleAnalyticsV4.instance.events);

        Play.Click("bShopTab4");
        // Once the package is listed as installed, its link opens the app instead.
        MonoBehaviourSingleton<AdManager>.Instance.installedPackages.Add("com.ZM.CoinSlot01");
        Play.Click("button_gotoHttp2");
        Assert.Contains("would open the app com.ZM.CoinSlot01", MonoBehaviourSingleton<AdManager>.Instance.said);

        Play.Click("btn_diamondshelp");
        Assert.True(Play.Shown("Diamondshelp"));
        Play.Click("button_ShopCance2");
        // button_ShopCance2 closes the shop and returns to the game screen.
        Assert.False(Play.Shown(ObjectName._Canvas_Shop));
        Assert.Equal(StaticData.GameState.GameUI, StaticData.currentGameState);
    }
}
