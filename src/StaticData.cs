using System;
using UnityEngine;

/// <summary>
/// State shared by the canvases. The balances and the shop cooldowns start from the saved data
/// (LoadSavedData).
/// </summary>
public class StaticData
{
    public enum GameState
    {
        Loading,
        GameUI,
        Shop,
        Collection,
        PushGift,
    }

    public static GameState currentGameState = GameState.Loading;
    public static bool isCanNext;
    public static bool isCanLogin;
    public static bool isCanShowAds;
    public static bool isCanStartGame;
    /// <summary>
    /// 1 local push, 2 remote push with PushGiftId.
    /// </summary>
    public static int PushGiftState;
    public static int PushGiftId;
    public static bool Guide_1;
    public static bool Guide_2;
    public static bool Guide_3;
    public static bool Guide_4;
    public static bool Guide_5;
    public static int getGoldTotalCountLife;
    /// <summary>
    /// Push (Item_Push) count.
    /// </summary>
    public static int movePanelCount;
    /// <summary>
    /// Board (Item_Wall) count.
    /// </summary>
    public static int boardCount;
    public static int currentTotalCoins;
    public static int currentTotalMagicCoin;
    /// <summary>
    /// When each magic coin shop slot was last bought; saved under the same names.
    /// </summary>
    public static DateTime MagicCoinShopItem1;
    public static DateTime MagicCoinShopItem2;
    public static DateTime MagicCoinShopItem3;
    public static DateTime MagicCoinShopItem4;
    public static DateTime MagicCoinShopItem5;
    /// <summary>
    /// What the confirm dialog confirms: 5 to 8 for shop tabs 1 to 4.
    /// </summary>
    public static int tooltipType;
    /// <summary>
    /// The shop slot being bought, 0 to 5.
    /// </summary>
    public static int ShopItemType;

    public static void LoadSavedData()
    {
        currentTotalCoins = PlayerPrefs.GetInt("currentTotalCoins");
        currentTotalMagicCoin = PlayerPrefs.GetInt("currentTotalMagicCoin");
        MagicCoinShopItem1 = LoadTime("MagicCoinShopItem1");
        MagicCoinShopItem2 = LoadTime("MagicCoinShopItem2");
        MagicCoinShopItem3 = LoadTime("MagicCoinShopItem3");
        MagicCoinShopItem4 = LoadTime("MagicCoinShopItem4");
        MagicCoinShopItem5 = LoadTime("MagicCoinShopItem5");
    }

    public static DateTime LoadTime(string key)
    {
        return DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(key, "0")));
    }

    public static void SaveTime(string key, DateTime time)
    {
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }
}
