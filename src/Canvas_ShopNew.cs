/*
 * Drives a four-tab shop screen in which six fixed item slots are relabelled for each tab with
 * prices, amounts, icons and a balance. OnEnable always opens tab 1, and the tab buttons call
 * OnClickShopTab, which rewrites every slot and then runs UpdateShopItemTime. UpdateShopItemTime
 * also fires once per second from Awake and locks tab 2 slots whose timestamp in StaticData is
 * within the cooldown window. A buy click records the current tab and the slot index in StaticData
 * and then opens a confirmation view. The remaining buttons switch to another app or its store
 * page, or show a help panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene component whose inspector-assigned references are all used without null checks, except
/// btn_diamondshelp when it is wired. Every per-slot field comes in a set of six, numbered in the
/// same left-to-right order as the slot index 0 to 5 passed to OnClickBuyItem.
/// </summary>
public class Canvas_ShopNew : BaseUI
{
    /// <summary>
    /// Set in Awake, so it stays null until the first instance wakes, and a later instance replaces
    /// it.
    /// </summary>
    private static Canvas_ShopNew mInstance;
    //Button Callback
    public Button button_BuyItem1;
    public Button button_BuyItem2;
    public Button button_BuyItem3;
    public Button button_BuyItem4;
    public Button button_BuyItem5;
    public Button button_BuyItem6;
    public Button button_ShopCancel;
    /// <summary>
    /// Price label of each slot, shown beside the matching spr_ShopMoney currency icon;
    /// OnClickShopTab fills it with a literal string per tab.
    /// </summary>
    public Text tBuyCount1;
    public Text tBuyCount2;
    public Text tBuyCount3;
    public Text tBuyCount4;
    public Text tBuyCount5;
    public Text tBuyCount6;
    /// <summary>
    /// Amount label such as "x10", shown for the item drawn in the matching spr_ShopItem image.
    /// </summary>
    public Text tConsumeCount1;
    public Text tConsumeCount2;
    public Text tConsumeCount3;
    public Text tConsumeCount4;
    public Text tConsumeCount5;
    public Text tConsumeCount6;
    public Button bShopTab1;
    public Button bShopTab2;
    public Button bShopTab3;
    public Button bShopTab4;
    public Image spr_ShopItem1;
    public Image spr_ShopItem2;
    public Image spr_ShopItem3;
    public Image spr_ShopItem4;
    public Image spr_ShopItem5;
    public Image spr_ShopItem6;
    public Image spr_ShopMoney1;
    public Image spr_ShopMoney2;
    public Image spr_ShopMoney3;
    public Image spr_ShopMoney4;
    public Image spr_ShopMoney5;
    public Image spr_ShopMoney6;
    public GameObject obj_ShopItem1;
    public GameObject obj_ShopItem2;
    public GameObject obj_ShopItem3;
    public GameObject obj_ShopItem4;
    public GameObject obj_ShopItem5;
    public GameObject obj_ShopItem6;
    /// <summary>
    /// Countdown label for a slot, written as h:m:s by UpdateShopItemTime and shown only while that
    /// slot is locked on tab 2.
    /// </summary>
    public Text tTimeText1;
    public Text tTimeText2;
    public Text tTimeText3;
    public Text tTimeText4;
    public Text tTimeText5;
    public Text tTimeText6;
    /// <summary>
    /// Overlay object drawn over a locked slot; it is switched on together with its tTimeText.
    /// </summary>
    public GameObject cd_black1;
    public GameObject cd_black2;
    public GameObject cd_black3;
    public GameObject cd_black4;
    public GameObject cd_black5;
    public GameObject cd_black6;
    public Text text_Shop4;
    public Button button_ShopCance2;
    public Button button_gotoHttp1;
    public Button button_gotoHttp2;

    public GameObject obj_ShopMoney;
    public Image Image_ShopMoneyType;
    public Text text_MoneyType;
    public GameObject shelf;
    public GameObject Diamondshelp;
    public Button btn_diamondshelp;

    /// <summary>
    /// Currently shown tab, 1 to 4. Starts at 1 and is overwritten by every OnClickShopTab call,
    /// even with a value outside that range.
    /// </summary>
    private int nShopTabState = 1;
    /// <summary>
    /// Cooldown length in seconds. UpdateShopItemTime subtracts the elapsed whole seconds from it,
    /// so 28800 displays as 8:0:0 at the moment of purchase.
    /// </summary>
    private int timeCount = 28800;
    private void Awake()
    {
        mInstance = this;
        // The listeners for the tabs, the second cancel button and both link buttons are also
        // added inside this block. If any one of the six buy buttons or the first cancel button is
        // unassigned, none of these buttons respond.
        if (button_BuyItem1 && button_BuyItem2 && button_BuyItem3 && button_BuyItem4 && button_BuyItem5 && button_BuyItem6 && button_ShopCancel)
        {
            button_BuyItem1.onClick.AddListener(OnClickBuyItem1);
            button_BuyItem2.onClick.AddListener(OnClickBuyItem2);
            button_BuyItem3.onClick.AddListener(OnClickBuyItem3);
            button_BuyItem4.onClick.AddListener(OnClickBuyItem4);
            button_BuyItem5.onClick.AddListener(OnClickBuyItem5);
            button_BuyItem6.onClick.AddListener(OnClickBuyItem6);
            button_ShopCancel.onClick.AddListener(OnClickCloseShop);
            button_ShopCance2.onClick.AddListener(OnClickCloseShop);
            button_gotoHttp1.onClick.AddListener(OnClickGotoHttp1);
            button_gotoHttp2.onClick.AddListener(OnClickGotoHttp2);
            bShopTab1.onClick.AddListener(OnClickShopTab1);
            bShopTab2.onClick.AddListener(OnClickShopTab2);
            bShopTab3.onClick.AddListener(OnClickShopTab3);
            bShopTab4.onClick.AddListener(OnClickShopTab4);
        }

        // The help button is wired separately and may be left unassigned without affecting the
        // other listeners.
        if (btn_diamondshelp != null)
        {
            btn_diamondshelp.onClick.AddListener(OnClickDiamondshelp);
        }

        // The tab 2 cooldown timers are refreshed every second.
        InvokeRepeating("UpdateShopItemTime", 1, 1);
    }

    /// <summary>
    /// Read-only access to the instance that woke most recently; it is null before any Awake has
    /// run.
    /// </summary>
    public static Canvas_ShopNew Instance
    {
        get { return mInstance; }
    }

    /// <summary>
    /// Read by UpdateShopItemTime to decide whether slot cooldowns apply.
    /// </summary>
    public int ShopTabState
    {
        get { return nShopTabState; }
    }

    /// <summary>
    /// Runs each time the canvas is activated, so the shop always reopens on tab 1 whatever tab it
    /// was closed on.
    /// </summary>
    private void OnEnable()
    {
        StaticData.currentGameState = StaticData.GameState.Shop;
        OnClickShopTab(1);
    }

    /// <summary>
    /// Wired to both cancel buttons. It resets the shared game state before asking ViewMgr to hide
    /// the shop view.
    /// </summary>
    public void OnClickCloseShop()
    {
        StaticData.currentGameState = StaticData.GameState.GameUI;
        ViewMgr.Instance.HideView(ObjectName._Canvas_Shop);
    }

    /// <summary>
    /// The six wrappers map button N to the zero-based slot index N-1.
    /// </summary>
    public void OnClickBuyItem1()
    {
        OnClickBuyItem(0);
    }

    public void OnClickBuyItem2()
    {
        OnClickBuyItem(1);
    }

    public void OnClickBuyItem3()
    {
        OnClickBuyItem(2);
    }

    public void OnClickBuyItem4()
    {
        OnClickBuyItem(3);
    }

    public void OnClickBuyItem5()
    {
        OnClickBuyItem(4);
    }

    public void OnClickBuyItem6()
    {
        OnClickBuyItem(5);
    }

    /// <summary>
    /// The four tab wrappers pass the 1-based tab number unchanged.
    /// </summary>
    public void OnClickShopTab1()
    {
        OnClickShopTab(1);
    }

    public void OnClickShopTab2()
    {
        OnClickShopTab(2);
    }

    public void OnClickShopTab3()
    {
        OnClickShopTab(3);
    }

    public void OnClickShopTab4()
    {
        OnClickShopTab(4);
    }

    /// <summary>
    /// Every branch rewrites the same set of widgets, so no setting carries over from the previous
    /// tab. A value outside 1 to 4 only updates nShopTabState and the timers and leaves the slots
    /// as they were.
    /// </summary>
    public void OnClickShopTab(int nType)
    {
        nShopTabState = nType;
        // Tab 1 prices every slot in coins and sells magic coins in six pack sizes, from x1 for 20
        // up to x200 for 3800.
        if (nType == 1)
        {
            tBuyCount1.text = "20";
            tBuyCount2.text = "200";
            tBuyCount3.text = "400";
            tBuyCount4.text = "980";
            tBuyCount5.text = "1920";
            tBuyCount6.text = "3800";

            tConsumeCount1.text = "x1";
            tConsumeCount2.text = "x10";
            tConsumeCount3.text = "x20";
            tConsumeCount4.text = "x50";
            tConsumeCount5.text = "x100";
            tConsumeCount6.text = "x200";

            spr_ShopItem1.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopItem2.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopItem3.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopItem4.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopItem5.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopItem6.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");

            spr_ShopMoney1.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            spr_ShopMoney2.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            spr_ShopMoney3.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            spr_ShopMoney4.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            spr_ShopMoney5.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            spr_ShopMoney6.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");

            obj_ShopItem1.SetActive(true);
            obj_ShopItem2.SetActive(true);
            obj_ShopItem3.SetActive(true);
            obj_ShopItem4.SetActive(true);
            obj_ShopItem5.SetActive(true);
            obj_ShopItem6.SetActive(true);

            // Only the selected tab gets its "_0" sprite and the other three get "_1". Each branch
            // follows this pattern.
            bShopTab1.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_CoinTag_0");
            bShopTab2.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MagicCoinTag_1");
            bShopTab3.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_DiamondsTag_1");
            bShopTab4.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MoreTag_1");

            // Tabs 1 and 2 show button_ShopCancel, tabs 3 and 4 show button_ShopCance2. Both close
            // the shop the same way.
            button_ShopCancel.gameObject.SetActive(true);
            button_ShopCance2.gameObject.SetActive(false);
            button_gotoHttp1.gameObject.SetActive(false);
            button_gotoHttp2.gameObject.SetActive(false);

            // The balance readout uses the coin icon and the coin total captured when the tab was
            // opened. showCoinNumber refreshes the number later.
            obj_ShopMoney.SetActive(false);
            text_Shop4.gameObject.SetActive(false);
            Image_ShopMoneyType.sprite = Resources.Load<Sprite>("UI/Item/Item_Coin");
            text_MoneyType.text = StaticData.currentTotalCoins.ToString();
            shelf.SetActive(true);
            // The help button is hidden on the coin and magic-coin tabs and shown on tabs 3 and 4.
            btn_diamondshelp.gameObject.SetActive(false);
        }
        else if (nType == 2)
        {
            // Tab 2 prices the five gameplay items in magic coins. Only slots 1 to 4 are made
            // visible, so the values written for slots 5 and 6 stay hidden.
            tBuyCount1.text = "20";
            tBuyCount2.text = "20";
            tBuyCount3.text = "30";
            tBuyCount4.text = "5";
            tBuyCount5.text = "10";
            tBuyCount6.text = "0";

            tConsumeCount1.text = "x1";
            tConsumeCount2.text = "x1";
            tConsumeCount3.text = "x1";
            tConsumeCount4.text = "x1";
            tConsumeCount5.text = "x1";
            tConsumeCount6.text = "x1";

            spr_ShopItem1.sprite = Resources.Load<Sprite>("UI/Item/Item_Push");
            spr_ShopItem2.sprite = Resources.Load<Sprite>("UI/Item/Item_Wall");
            spr_ShopItem3.sprite = Resources.Load<Sprite>("UI/Item/Item_PrizeBox");
            spr_ShopItem4.sprite = Resources.Load<Sprite>("UI/Item/Item_Slot");
            spr_ShopItem5.sprite = Resources.Load<Sprite>("UI/Item/Item_Turntable");
            spr_ShopItem6.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");

            spr_ShopMoney1.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney2.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney3.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney4.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney5.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney6.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");

            obj_ShopItem1.SetActive(true);
            obj_ShopItem2.SetActive(true);
            obj_ShopItem3.SetActive(true);
            obj_ShopItem4.SetActive(true);
            // Slots 5 and 6 are hidden here while UpdateShopItemTime still computes a countdown
            // for slot 5.
            obj_ShopItem5.SetActive(false);
            obj_ShopItem6.SetActive(false);


            bShopTab1.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_CoinTag_1");
            bShopTab2.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MagicCoinTag_0");
            bShopTab3.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_DiamondsTag_1");
            bShopTab4.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MoreTag_1");

            button_ShopCancel.gameObject.SetActive(true);
            button_ShopCance2.gameObject.SetActive(false);
            button_gotoHttp1.gameObject.SetActive(false);
            button_gotoHttp2.gameObject.SetActive(false);

            obj_ShopMoney.SetActive(false);
            text_Shop4.gameObject.SetActive(false);
            Image_ShopMoneyType.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            text_MoneyType.text = StaticData.currentTotalMagicCoin.ToString();
            shelf.SetActive(true);
            btn_diamondshelp.gameObject.SetActive(false);
        }
        else if (nType == 3)
        {
            // Tab 3 lists the same items as tab 2 at green-gem prices, again with only the first
            // four slots visible.
            tBuyCount1.text = "4";
            tBuyCount2.text = "4";
            tBuyCount3.text = "6";
            tBuyCount4.text = "1";
            tBuyCount5.text = "2";
            tBuyCount6.text = "0";

            tConsumeCount1.text = "x1";
            tConsumeCount2.text = "x1";
            tConsumeCount3.text = "x1";
            tConsumeCount4.text = "x1";
            tConsumeCount5.text = "x1";
            tConsumeCount6.text = "x1";

            spr_ShopItem1.sprite = Resources.Load<Sprite>("UI/Item/Item_Push");
            spr_ShopItem2.sprite = Resources.Load<Sprite>("UI/Item/Item_Wall");
            spr_ShopItem3.sprite = Resources.Load<Sprite>("UI/Item/Item_PrizeBox");
            spr_ShopItem4.sprite = Resources.Load<Sprite>("UI/Item/Item_Slot");
            spr_ShopItem5.sprite = Resources.Load<Sprite>("UI/Item/Item_Turntable");
            spr_ShopItem6.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");

            spr_ShopMoney1.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Green");
            spr_ShopMoney2.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Green");
            spr_ShopMoney3.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Green");
            spr_ShopMoney4.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Green");
            spr_ShopMoney5.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Green");
            spr_ShopMoney6.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Green");

            obj_ShopItem1.SetActive(true);
            obj_ShopItem2.SetActive(true);
            obj_ShopItem3.SetActive(true);
            obj_ShopItem4.SetActive(true);
            obj_ShopItem5.SetActive(false);
            obj_ShopItem6.SetActive(false);


            bShopTab1.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_CoinTag_1");
            bShopTab2.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MagicCoinTag_1");
            bShopTab3.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_DiamondsTag_0");
            bShopTab4.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MoreTag_1");

            button_ShopCancel.gameObject.SetActive(false);
            button_ShopCance2.gameObject.SetActive(true);
            // The first link button appears only on this tab and the second only on tab 4, each
            // next to button_ShopCance2.
            button_gotoHttp1.gameObject.SetActive(true);
            button_gotoHttp2.gameObject.SetActive(false);

            // obj_ShopMoney shows on tabs 3 and 4 only; tabs 1 and 2 switch it off again.
            obj_ShopMoney.SetActive(true);
            text_Shop4.gameObject.SetActive(false);
            Image_ShopMoneyType.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Green");
            // The green-gem balance is not kept in StaticData. It is fetched by name from
            // GetShareValue with 0 as the second argument, and the same call is used in
            // showCoinNumber.
            int greendiamond = GoogleAnalyticsV4.instance.GetShareValue(CommonConfig.GreenDiamondName, 0);

            text_MoneyType.text = greendiamond.ToString();
            shelf.SetActive(true);
            btn_diamondshelp.gameObject.SetActive(true);

        }
        else if (nType == 4)
        {
            // Tab 4 hides all six slots and the shelf. What stays visible is text_Shop4, the
            // second link button, the help button and a red-gem balance. The "300" labels are
            // written but sit inside hidden slots.
            tBuyCount1.text = "300";
            tBuyCount2.text = "300";
            tBuyCount3.text = "300";
            tBuyCount4.text = "300";
            tBuyCount5.text = "300";
            tBuyCount6.text = "300";

            tConsumeCount1.text = "x1";
            tConsumeCount2.text = "x1";
            tConsumeCount3.text = "x1";
            tConsumeCount4.text = "x1";
            tConsumeCount5.text = "x1";
            tConsumeCount6.text = "x1";

            spr_ShopItem1.sprite = Resources.Load<Sprite>("UI/Item/Item_Push");
            spr_ShopItem2.sprite = Resources.Load<Sprite>("UI/Item/Item_Wall");
            spr_ShopItem3.sprite = Resources.Load<Sprite>("UI/Item/Item_PrizeBox");
            spr_ShopItem4.sprite = Resources.Load<Sprite>("UI/Item/Item_Slot");
            spr_ShopItem5.sprite = Resources.Load<Sprite>("UI/Item/Item_Turntable");
            spr_ShopItem6.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");

            spr_ShopMoney1.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney2.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney3.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney4.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney5.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            spr_ShopMoney6.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");

            obj_ShopItem1.SetActive(false);
            obj_ShopItem2.SetActive(false);
            obj_ShopItem3.SetActive(false);
            obj_ShopItem4.SetActive(false);
            obj_ShopItem5.SetActive(false);
            obj_ShopItem6.SetActive(false);


            bShopTab1.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_CoinTag_1");
            bShopTab2.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MagicCoinTag_1");
            bShopTab3.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_DiamondsTag_1");
            bShopTab4.image.sprite = Resources.Load<Sprite>("UI/Shop/Btn_MoreTag_0");

            button_ShopCancel.gameObject.SetActive(false);
            button_ShopCance2.gameObject.SetActive(true);
            button_gotoHttp1.gameObject.SetActive(false);
            button_gotoHttp2.gameObject.SetActive(true);

            obj_ShopMoney.SetActive(true);
            text_Shop4.gameObject.SetActive(true);
            Image_ShopMoneyType.sprite = Resources.Load<Sprite>("UI/Item/Item_Gemstone_Red");
            int reddiamond = GoogleAnalyticsV4.instance.GetShareValue(CommonConfig.RedDiamondName, 0);

            text_MoneyType.text = reddiamond.ToString();
            // Hiding the shelf is the only difference in this branch that removes the slot area
            // itself. Every other branch switches it back on.
            shelf.SetActive(false);
            btn_diamondshelp.gameObject.SetActive(true);
        }
        // The cooldown timers follow the tab at once, not only at the next second.
        UpdateShopItemTime();
    }

    /// <summary>
    /// Recomputes the lock state of slots 1 to 5 from wall-clock time rather than counting down in
    /// memory, so the display stays correct across closing and reopening the shop. Remaining =
    /// timeCount minus the whole seconds elapsed since the slot's StaticData timestamp. Example:
    /// 3725.6 s elapsed floors to 3725, giving 25075 remaining, which splits into 6 h, 57 min, 55 s
    /// and shows as "6:57:55".
    /// </summary>
    public void UpdateShopItemTime()
    {
        // Cooldowns exist only on tab 2. Tab 3 shows the same items without locks.
        if (ShopTabState == 2)
        {
            TimeSpan ts1 = DateTime.Now - StaticData.MagicCoinShopItem1;
            // Flooring means a slot unlocks once the full 28800 seconds have passed. At exactly 0
            // remaining the else branch runs, because the test is strictly greater than zero.
            int nRemainTime = timeCount - (int)Math.Floor(ts1.TotalSeconds);
            if (nRemainTime > 0)
            {
                // Hours come from integer division. Minutes and seconds are what is left after
                // removing them, so 3599 gives 0:59:59. Fields are not zero-padded, so 3605 shows
                // as "1:0:5".
                int shi = nRemainTime / 60 / 60;
                int fen = (nRemainTime - (shi * 60 * 60)) / 60;
                int miao = nRemainTime - (shi * 60 * 60) - (fen * 60);
                tTimeText1.text = shi.ToString() + ":" + fen.ToString() + ":" + miao.ToString();
                tTimeText1.gameObject.SetActive(true);
                cd_black1.SetActive(true);
                // Disabling the Button component stops clicks while the slot stays drawn under the
                // cd_black overlay. The else branch turns it back on.
                button_BuyItem1.enabled = false;
            }
            else
            {
                tTimeText1.gameObject.SetActive(false);
                cd_black1.SetActive(false);
                button_BuyItem1.enabled = true;
            }

            // Slot 2 repeats the same calculation against its own timestamp, MagicCoinShopItem2.
            TimeSpan ts2 = DateTime.Now - StaticData.MagicCoinShopItem2;
            nRemainTime = timeCount - (int)Math.Floor(ts2.TotalSeconds);
            if (nRemainTime > 0)
            {
                int shi = nRemainTime / 60 / 60;
                int fen = (nRemainTime - (shi * 60 * 60)) / 60;
                int miao = nRemainTime - (shi * 60 * 60) - (fen * 60);
                tTimeText2.text = shi.ToString() + ":" + fen.ToString() + ":" + miao.ToString();
                tTimeText2.gameObject.SetActive(true);
                cd_black2.SetActive(true);
                button_BuyItem2.enabled = false;
            }
            else
            {
                tTimeText2.gameObject.SetActive(false);
                cd_black2.SetActive(false);
                button_BuyItem2.enabled = true;
            }

            // Slot 3 uses MagicCoinShopItem3.
            TimeSpan ts3 = DateTime.Now - StaticData.MagicCoinShopItem3;
            nRemainTime = timeCount - (int)Math.Floor(ts3.TotalSeconds);
            if (nRemainTime > 0)           
            {
                int shi = nRemainTime / 60 / 60;
                int fen = (nRemainTime - (shi * 60 * 60)) / 60;
                int miao = nRemainTime - (shi * 60 * 60) - (fen * 60);
                tTimeText3.text = shi.ToString() + ":" + fen.ToString() + ":" + miao.ToString();
                tTimeText3.gameObject.SetActive(true);
                cd_black3.SetActive(true);
                button_BuyItem3.enabled = false;
            }
            else
            {
                tTimeText3.gameObject.SetActive(false);
                cd_black3.SetActive(false);
                button_BuyItem3.enabled = true;
            }

            // Slot 4 uses MagicCoinShopItem4.
            TimeSpan ts4 = DateTime.Now - StaticData.MagicCoinShopItem4;
            nRemainTime = timeCount - (int)Math.Floor(ts4.TotalSeconds);
            if (nRemainTime > 0)
            {
                int shi = nRemainTime / 60 / 60;
                int fen = (nRemainTime - (shi * 60 * 60)) / 60;
                int miao = nRemainTime - (shi * 60 * 60) - (fen * 60);
                tTimeText4.text = shi.ToString() + ":" + fen.ToString() + ":" + miao.ToString();
                tTimeText4.gameObject.SetActive(true);
                cd_black4.SetActive(true);
                button_BuyItem4.enabled = false;
            }
            else
            {
                tTimeText4.gameObject.SetActive(false);
                cd_black4.SetActive(false);
                button_BuyItem4.enabled = true;
            }

            // Slot 5 uses MagicCoinShopItem5, although tab 2 keeps this slot hidden.
            TimeSpan ts5 = DateTime.Now - StaticData.MagicCoinShopItem5;
            nRemainTime = timeCount - (int)Math.Floor(ts5.TotalSeconds);
            if (nRemainTime > 0)
            {
                int shi = nRemainTime / 60 / 60;
                int fen = (nRemainTime - (shi * 60 * 60)) / 60;
                int miao = nRemainTime - (shi * 60 * 60) - (fen * 60);
                tTimeText5.text = shi.ToString() + ":" + fen.ToString() + ":" + miao.ToString();
                tTimeText5.gameObject.SetActive(true);
                cd_black5.SetActive(true);
                button_BuyItem5.enabled = false;
            }
            else
            {
                tTimeText5.gameObject.SetActive(false);
                cd_black5.SetActive(false);
                button_BuyItem5.enabled = true;
            }
        }
        else
        {
            // On every other tab the locks from tab 2 are cleared so they don't block purchases of
            // the items that share these buttons. This runs each second while such a tab is open.
            tTimeText1.gameObject.SetActive(false);
            tTimeText2.gameObject.SetActive(false);
            tTimeText3.gameObject.SetActive(false);
            tTimeText4.gameObject.SetActive(false);
            tTimeText5.gameObject.SetActive(false);
            tTimeText6.gameObject.SetActive(false);
            cd_black1.SetActive(false);
            cd_black2.SetActive(false);
            cd_black3.SetActive(false);
            cd_black4.SetActive(false);
            cd_black5.SetActive(false);
            cd_black6.SetActive(false);
            // Buttons 1 to 5 are re-enabled here, matching the five slots that the tab 2 branch
            // can disable.
            button_BuyItem1.enabled = true;
            button_BuyItem2.enabled = true;
            button_BuyItem3.enabled = true;
            button_BuyItem4.enabled = true;
            button_BuyItem5.enabled = true;
        }
    }

    /// <summary>
    /// Encodes the current tab as tooltipType 5 to 8 and stores the zero-based slot in
    /// ShopItemType. Both are written to StaticData before ShowView runs. If nShopTabState is
    /// outside 1 to 4, tooltipType keeps whatever value it held before.
    /// </summary>
    private void OnClickBuyItem(int type)
    {
        if (nShopTabState == 1)
        {
            StaticData.tooltipType = 5;
        }
        else if (nShopTabState == 2)
        {
            StaticData.tooltipType = 6;
        }
        else if (nShopTabState == 3)
        {
            StaticData.tooltipType = 7;
        }
        else if (nShopTabState == 4)
        {
            StaticData.tooltipType = 8;
        }

        StaticData.ShopItemType = type;
        //tooltip_confirm表示购买商店物品
        ViewMgr.Instance.ShowView(ObjectName._canvas_tooltip_confirm, null, null, true);
        // Called on every buy click, after the confirmation view has been requested.
        PlayerAnimator.Instance.playAnger();
    }

    /// <summary>
    /// Accepts the same 5 to 8 codes that OnClickBuyItem writes to tooltipType and re-reads the
    /// matching balance into the shared readout. Any other code leaves the label unchanged.
    /// </summary>
    public void showCoinNumber(int type, int number)
    {
        if (type == 5)
        {
            // Codes 5 and 6 read the totals kept in StaticData, and codes 7 and 8 fetch the gem
            // balances as the tab branches do.
            text_MoneyType.text = StaticData.currentTotalCoins.ToString();
        }
        else if (type == 6)
        {
            text_MoneyType.text = StaticData.currentTotalMagicCoin.ToString();
        }
        else if (type == 7)
        {
            int greendiamond = GoogleAnalyticsV4.instance.GetShareValue(CommonConfig.GreenDiamondName, 0);

            text_MoneyType.text = greendiamond.ToString();
        }
        else if (type == 8)
        {
            // The red gem balance, read as tab 4 reads it.
            int reddiamond = GoogleAnalyticsV4.instance.GetShareValue(CommonConfig.RedDiamondName, 0);

            text_MoneyType.text = reddiamond.ToString();
        }
    }

    /// <summary>
    /// If CheckPackage reports the app as absent, the store page for it is opened. Otherwise the
    /// app itself is launched. The analytics event is logged on both paths.
    /// </summary>
    public void OnClickGotoHttp1()
    {
        string packageName = "com.ZM.CoinPusher02";
        if (!MonoBehaviourSingleton<AdManager>.Instance.CheckPackage(packageName))
        {
            // The name is stored on GameLogic first, and OpenGooglePlay is then passed that stored
            // value, so both hold the same name after the call.
            MonoBehaviourSingleton<GameLogic>.Instance.WaitDownloadPackageName = packageName;
            MonoBehaviourSingleton<AdManager>.Instance.OpenGooglePlay(MonoBehaviourSingleton<GameLogic>.Instance.WaitDownloadPackageName);
        }
        else
        {
            MonoBehaviourSingleton<AdManager>.Instance.OpenApplication(packageName);
        }
        GoogleAnalyticsV4.instance.LogEvent("buttons", "click", "MoreDiamaonds", 0);
    }

    /// <summary>
    /// Same flow as OnClickGotoHttp1, for the package and event name used on tab 4.
    /// </summary>
    public void OnClickGotoHttp2()
    {
        string packageName = "com.ZM.CoinSlot01";
        if (!MonoBehaviourSingleton<AdManager>.Instance.CheckPackage(packageName))
        {
            MonoBehaviourSingleton<GameLogic>.Instance.WaitDownloadPackageName = packageName;
            MonoBehaviourSingleton<AdManager>.Instance.OpenGooglePlay(MonoBehaviourSingleton<GameLogic>.Instance.WaitDownloadPackageName);
        }
        else
        {
            MonoBehaviourSingleton<AdManager>.Instance.OpenApplication(packageName);
        }
        GoogleAnalyticsV4.instance.LogEvent("buttons", "click", "ConsumeDiamaonds", 0);
    }

    /// <summary>
    /// Only shows the help panel and logs the click. Nothing in this class hides Diamondshelp
    /// again.
    /// </summary>
    public void OnClickDiamondshelp()
    {
        Diamondshelp.SetActive(true);
        GoogleAnalyticsV4.instance.LogEvent("buttons", "click", "MoreDiamondsHelp", 0);
    }
}
