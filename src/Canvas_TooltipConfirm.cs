/*
 * Fills the shop's buy-confirm dialog from the slot the player picked and carries out the
 * purchase. Each time the view is shown, OnEnable reads the price, quantity and item of slot
 * StaticData.ShopItemType from the shop's own texts and sprite, so both StaticData fields must be
 * set before ViewMgr shows it. OK takes the price off the chosen currency, grants the item through
 * ExchangeAward, refreshes the shop and hides the dialog; Cancel only hides it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop's confirm dialog. StaticData.tooltipType (5 to 8 for shop tabs 1 to 4) gives the
/// currency and StaticData.ShopItemType the slot; the price, quantity and item are the ones the shop
/// shows in that slot. OK pays and grants the item, or is refused when the balance is short.
/// </summary>
public class Canvas_TooltipConfirm : BaseUI
{
    #region Property
    public Text text_Content;
    public Button button_OK;
    public Button button_Cancel;

    private static readonly string[] currencyNames = { "Coin", "MagicCoin", CommonConfig.GreenDiamondName, CommonConfig.RedDiamondName };
    private int price;
    private int number;
    private string itemName;
    private static string Currency
    {
        // tooltipType 5 gives index 0 (Coin) and 8 gives index 3 (RedDiamond); any value outside 5
        // to 8 throws IndexOutOfRangeException.
        get { return currencyNames[StaticData.tooltipType - 5]; }
    }
    #endregion

    #region GameFunc

    void Awake()
    {
        button_OK.onClick.AddListener(OnClickOK);
        button_Cancel.onClick.AddListener(OnClickCancel);
    }

    void OnEnable()
    {
        Canvas_ShopNew shop = Canvas_ShopNew.Instance;
        int slot = StaticData.ShopItemType;
        // A slot outside 0 to 5 throws, and so does a price text that int.Parse cannot read.
        price = int.Parse(new[] { shop.tBuyCount1, shop.tBuyCount2, shop.tBuyCount3, shop.tBuyCount4, shop.tBuyCount5, shop.tBuyCount6 }[slot].text);
        // Substring(1) drops the first character, so a text such as "x3" gives 3.
        number = int.Parse(new[] { shop.tConsumeCount1, shop.tConsumeCount2, shop.tConsumeCount3, shop.tConsumeCount4, shop.tConsumeCount5, shop.tConsumeCount6 }[slot].text.Substring(1));
        itemName = new[] { shop.spr_ShopItem1, shop.spr_ShopItem2, shop.spr_ShopItem3, shop.spr_ShopItem4, shop.spr_ShopItem5, shop.spr_ShopItem6 }[slot].sprite.name;
        text_Content.text = string.Format("Buy [{0}] x {1} for {2} [{3}]?", itemName, number, price, Currency);
    }

    int Balance()
    {
        if (StaticData.tooltipType == 5)
        {
            return StaticData.currentTotalCoins;
        }
        if (StaticData.tooltipType == 6)
        {
            return StaticData.currentTotalMagicCoin;
        }
        // Tabs 7 and 8 read the shared gem balance, which is 0 when it was never set.
        return GoogleAnalyticsV4.instance.GetShareValue(Currency, 0);
    }

    void OnClickOK()
    {
        int balance = Balance();
        if (balance < price)
        {
            // The balance is left unchanged and the dialog stays open showing this message.
            text_Content.text = string.Format("Not enough [{0}]", Currency);
            return;
        }
        if (StaticData.tooltipType == 5 || StaticData.tooltipType == 6)
        {
            // tooltipType minus 5 maps tab 5 to coins (0) and tab 6 to magic coins (1); the
            // negative amount spends.
            CalculateTotalCoin.addMagicOrCoin((short)(StaticData.tooltipType - 5), (short)-price);
        }
        else
        {
            // The new gem balance is written directly, computed from the balance read before the
            // check.
            GoogleAnalyticsV4.instance.SetShareValue(Currency, balance - price);
        }
        ExchangeAward.Instance.showAward(ExchangeAward.Instance.ObjectNameGetItemId(itemName), number);
        // A magic coin buy starts that slot's cooldown.
        if (StaticData.tooltipType == 6)
        {
            DateTime now = DateTime.Now;
            switch (StaticData.ShopItemType)
            {
                case 0: StaticData.MagicCoinShopItem1 = now; break;
                case 1: StaticData.MagicCoinShopItem2 = now; break;
                case 2: StaticData.MagicCoinShopItem3 = now; break;
                case 3: StaticData.MagicCoinShopItem4 = now; break;
                case 4: StaticData.MagicCoinShopItem5 = now; break;
            }
            // The key is built as "MagicCoinShopItem" plus slot + 1, the same names
            // StaticData.LoadSavedData reads, so the cooldown survives a restart.
            StaticData.SaveTime("MagicCoinShopItem" + (StaticData.ShopItemType + 1), now);
        }
        // Runs after the balance has changed, so the shop shows the new amount.
        Canvas_ShopNew.Instance.showCoinNumber(StaticData.tooltipType, 0);
        Canvas_ShopNew.Instance.UpdateShopItemTime();
        ViewMgr.Instance.HideView(ObjectName._canvas_tooltip_confirm);
    }

    void OnClickCancel()
    {
        ViewMgr.Instance.HideView(ObjectName._canvas_tooltip_confirm);
    }

    #endregion
}
