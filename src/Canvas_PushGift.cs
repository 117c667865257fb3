/*
 * Shows a gift box whose contents Awake picks from the push-gift table, either by how many days
 * the player has been away (state 1) or by the gift ID from the launch parameter (state 2). Awake
 * fills one icon slot and one count label per gift item, or closes the view when there is no gift
 * list. Opening the box plays the animation and grants each item, either straight into coin and
 * tool counters or through ExchangeAward.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;


public class Canvas_PushGift : BaseUI
{

    /// <summary>
    /// Values match the itemType numbers in gift records: 1 is granted directly here, and 2 goes
    /// through ExchangeAward.
    /// </summary>
    public enum PushItemType
    {
        addSelf = 1,
        terrace = 2,
    }
    private static Canvas_PushGift instance;
    public static Canvas_PushGift Instance
    {
        get
        {
            return instance;
        }
    }
    public Button button_GiftBoxOpen;
    public Button button_GiftBoxClose;
    public List<Image> itemIcns;
    public List<Text> itemNames;
    /// <summary>
    /// Starts as an empty record, so a table search with no match leaves this default in place
    /// rather than null.
    /// </summary>
    private PushGiftInfo info = new PushGiftInfo();
    private int offDays;  //偏离的签到天数
    void Awake()
    {
        //首先隐藏所有物品
        for (int i = 0; i < itemIcns.Count; i++)
        {
            // Each slot is the icon's parent object; Awake later shows only as many slots as the
            // chosen gift has items.
            itemIcns[i].transform.parent.gameObject.SetActive(false);
        }

        instance = this;
        if (button_GiftBoxOpen != null)
        {
            button_GiftBoxOpen.onClick.AddListener(OnClickPlayAnimation);
        }
        if (button_GiftBoxClose)
        {
            button_GiftBoxClose.onClick.AddListener(OnClickClose);
        }
        //1本地推送  2连接推送
        if (StaticData.PushGiftState == 1)
        {
            //获取离当前多少天了
            int[] days = PlayerPrefsX.GetIntArray("rewarddays");
            // Index of the last stored day, or -1 when nothing is stored, which makes the gap 0.
            // Example: a last stored day of 738000 and today 738004 give a gap of 3, the days in
            // between.
            int len = days.Length - 1;
            if (len < 0)
                offDays = 0;
            else
                offDays = GetToday() - days[len] - 1;
            //遍历表选择物品
            foreach (KeyValuePair<int, PushGiftInfo> record in SettingsManager.PushGiftInfoDic)
            {
                // Records with offDays 0 are never picked. Among the rest, the last one in
                // dictionary order whose offDays is at most the gap wins, so table order matters
                // when several fit.
                if (record.Value.offDays == 0)
                    continue;
                if (record.Value.offDays <= offDays)
                {
                    info = record.Value;
                }
            }
        }
        else if(StaticData.PushGiftState == 2)
        {
            foreach (var record in SettingsManager.PushGiftInfoDic)
            {
                // If several records share the ID, the last one enumerated wins.
                if (record.Value.Id == StaticData.PushGiftId)
                {
                    info = record.Value;
                }
            }
        }

        if (info != null && info.giftList != null)
        {
            // giftList must have no more entries than itemIcns and itemNames.
            for (int i = 0; i < info.giftList.Count; i++)
            {
                itemIcns[i].transform.parent.gameObject.SetActive(true);
            }
            //显示标记和名字
            for (int i = 0; i < info.giftList.Count; i++)
            {
                // The item ID doubles as the sprite name under UI/Item.
                itemIcns[i].sprite = Resources.Load<Sprite>("UI/Item/" + info.giftList[i].itemId);
            }
            for (int i = 0; i < info.giftList.Count; i++)
            {
                itemNames[i].text ="x"+ info.giftList[i].itemNumber.ToString();
            }
        }
        else
        {
            OnClickClose();
        }
    }
    void OnEnable()
    {
        StaticData.currentGameState = StaticData.GameState.PushGift;
    }
    /// <summary>
    /// Rewards are granted on the first click only, and itemNumber is cast to short.
    /// </summary>
    void OnClickPlayAnimation()
    {
        if (info != null && info.giftList != null)
        {
            Animator animator = this.gameObject.GetComponent<Animator>();
            animator.SetBool("OpenBox", true);
            // Disabling the button after the first press keeps the grant loop below from running
            // again.
            button_GiftBoxOpen.interactable = false;
            //赠送相应物品
            foreach (var record in info.giftList)
            {
                // With addSelf, an itemId other than the four checked here grants nothing.
                if (record.itemType == (int)PushItemType.addSelf)
                {
                    if (record.itemId.CompareTo("Item_Coin") == 0)
                    {
                        CalculateTotalCoin.addMagicOrCoin(0, (short)record.itemNumber);
                    }
                    else if (record.itemId.CompareTo("Item_MagicCoin") == 0)
                    {
                        CalculateTotalCoin.addMagicOrCoin(1, (short)record.itemNumber);
                    }
                    else if (record.itemId.CompareTo("Item_Push") == 0)
                    {
                        StaticData.movePanelCount += (short)record.itemNumber;
                        // Refreshes the on-screen tool count, which needs Canvas_GameUI to exist.
                        Canvas_GameUI.Instance.showDaoJuCount(2);
                    }
                    else if (record.itemId.CompareTo("Item_Wall") == 0)
                    {
                        StaticData.boardCount += (short)record.itemNumber;
                        Canvas_GameUI.Instance.showDaoJuCount(1);
                    }
                }
                else if (record.itemType == (int)PushItemType.terrace)
                {
                    ExchangeAward.Instance.showAward(ExchangeAward.Instance.ObjectNameGetItemId(record.itemId), record.itemNumber);
                }
            }
            GoogleAnalyticsV4.instance.LogEvent("Gift", "Push", info.name, 0); 
        }
        else
        {
            OnClickClose();
        }
    }
    void OnClickClose()
    {
        ViewMgr.Instance.HideView(ObjectName._Canvas_PushGift);
        StaticData.currentGameState = StaticData.GameState.GameUI;
    }
    /// <summary>
    /// Uses local time, so the day number changes at local midnight.
    /// </summary>
    public int GetToday()
    {
        return GetDayByTime(System.DateTime.Now);
    }
    private int GetDayByTime(System.DateTime date)
    {
        // Days since 1 January of year 1, so differences work across a new year.
        return (int)(date.Date - System.DateTime.MinValue).TotalDays;
    }
}
