using System;
using UnityEngine;

/// <summary>
/// Game rules that the canvases share: the settings, the collection album, the offline reward and
/// the more-games offer. Owned collection items and collection levels are kept in PlayerPrefs.
/// </summary>
public class GameLogic : MonoBehaviourSingleton<GameLogic>
{
    /// <summary>
    /// The app whose store page was last opened, waited for until it is installed.
    /// </summary>
    public string WaitDownloadPackageName;

    void Start()
    {
        SettingsManager.Load();
        StaticData.LoadSavedData();
        // The loading screen waits for this.
        StaticData.isCanNext = true;
    }

    public CollectionInfo GetCollectionInfoByID(int collectionID)
    {
        CollectionInfo info;
        SettingsManager.CollectionInfoDic.TryGetValue(collectionID, out info);
        return info;
    }

    public CollectionItemInfo GetCollectionItemInfoByID(int itemID)
    {
        CollectionItemInfo info;
        SettingsManager.CollectionItemInfoDic.TryGetValue(itemID, out info);
        return info;
    }

    public int GetCollectionItemCount(int itemID)
    {
        return PlayerPrefs.GetInt("CollectionItem" + itemID);
    }

    public int GetCollectionLevel(int collectionID)
    {
        return PlayerPrefs.GetInt("CollectionLevel" + collectionID);
    }

    /// <summary>
    /// Sells one owned item for its price in coins; with none owned nothing happens.
    /// </summary>
    public void SellCollectionItem(int itemID)
    {
        CollectionItemInfo info = GetCollectionItemInfoByID(itemID);
        if (info == null || GetCollectionItemCount(itemID) <= 0)
        {
            return;
        }
        SpendCollectionItem(itemID);
        CalculateTotalCoin.addMagicOrCoin(0, (short)info.price);
        RefreshCollection();
    }

    /// <summary>
    /// True when every item of the collection is owned.
    /// </summary>
    public bool CheckCollectionLevelUp(int collectionID)
    {
        CollectionInfo info = GetCollectionInfoByID(collectionID);
        return info != null && info.itemIds.TrueForAll(itemID => GetCollectionItemCount(itemID) > 0);
    }

    /// <summary>
    /// Spends one of each item to raise the collection's level; true only then.
    /// </summary>
    public bool CollectionLevelUp(int collectionID)
    {
        if (!CheckCollectionLevelUp(collectionID))
        {
            return false;
        }
        foreach (int itemID in GetCollectionInfoByID(collectionID).itemIds)
        {
            SpendCollectionItem(itemID);
        }
        PlayerPrefs.SetInt("CollectionLevel" + collectionID, GetCollectionLevel(collectionID) + 1);
        RefreshCollection();
        return true;
    }

    void SpendCollectionItem(int itemID)
    {
        PlayerPrefs.SetInt("CollectionItem" + itemID, GetCollectionItemCount(itemID) - 1);
    }

    void RefreshCollection()
    {
        if (Canvas_Collection.Instance)
        {
            Canvas_Collection.Instance.RefreshAllItem();
        }
    }

    /// <summary>
    /// Pays coins for the minutes since the game last saw the player (the last start), capped.
    /// </summary>
    public void CheckOfflineReward()
    {
        if (PlayerPrefs.HasKey("LastOnlineTime"))
        {
            double minutes = (DateTime.Now - StaticData.LoadTime("LastOnlineTime")).TotalMinutes;
            int coins = (int)Math.Min(minutes * CommonConfig.OfflineCoinsPerMinute, CommonConfig.OfflineCoinsMax);
            if (coins > 0)
            {
                CalculateTotalCoin.addMagicOrCoin(0, (short)coins);
            }
        }
        StaticData.SaveTime("LastOnlineTime", DateTime.Now);
    }

    public void BeginWaitShowGetMoreGame()
    {
        Invoke("ShowGetMoreGame", CommonConfig.GetMoreGameDelay);
    }

    void ShowGetMoreGame()
    {
        MonoBehaviourSingleton<AdManager>.Instance.ShowGetMoreGame();
    }
}
