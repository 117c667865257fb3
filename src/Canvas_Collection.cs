/*
 * Shows the collection screen: a scroll list with one entry per collection, plus two pop-up
 * panels, one to sell a collection item and one to level up a collection's buff. Each panel keeps
 * the ID it was opened for in a field. That field is set when the panel opens and reset to -1 when
 * it hides, so each confirm handler must act on the ID before hiding. Entries are filled from game
 * logic by scroll index plus one, first when Start builds the list and again on every later
 * enable.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Canvas_Collection : BaseUI
{
    #region Property
    /// <summary>
    /// Set in Awake to the latest instance, so Instance stays null until some copy has woken.
    /// </summary>
    private static Canvas_Collection instance;
    public static Canvas_Collection Instance
    {
        get
        {
            return instance;
        }
    }

    public GameObject go_SellCollectionItem;
    public GameObject go_CollectionBuffLevelUp;
    
    public Button button_Sell;
    public Button button_CloseSell;
    public Button button_LevelUp;
    public Button button_CloseLevelUp;
    public Text text_BuffDes;
    public Button button_Close;

    public Image image_Sell;

    public NBScrollView nbScrollView;

    #endregion

    #region GameFunc
    private bool isFirst = true;
    private int mSellCollectionItemID = -1;
    private int mCollectionBuffLevelUpID = -1;

    private void Awake()
    {
        instance = this;
        // Each group of listeners is wired only when every button in that group is assigned; one
        // missing reference leaves the whole group unwired.
        if (button_Close != null && button_CloseSell != null && button_Sell != null)
        {
            button_Close.onClick.AddListener(OnClickClose);
            button_CloseSell.onClick.AddListener(OnClickCloseSell);
            button_Sell.onClick.AddListener(OnClickSell);
        }
        if (button_CloseLevelUp != null && button_LevelUp != null)
        {
            button_CloseLevelUp.onClick.AddListener(OnClickCloseLevelUp);
            button_LevelUp.onClick.AddListener(OnClickCollectionBuffLevelUp);
        }
        HideSellCollectionItem();
        HideCollectionBuffLevelUp();
    }

    /// <summary>
    /// Awake and OnEnable run before Start, so on the first enable the scroll view is not built yet
    /// and the refresh is skipped. isFirst turns false at the end of Start.
    /// </summary>
    void OnEnable()
    {
        StaticData.currentGameState = StaticData.GameState.Collection;
        if(isFirst)
            return;
        RefreshAllItem();
        HideSellCollectionItem();
        HideCollectionBuffLevelUp();
    }

    void Start()
    {
        // The callback is set before Init so that the entries Init creates get filled in.
        nbScrollView.onInitializeItem = onInitializeItem;
        nbScrollView.Init(SettingsManager.CollectionInfoDic.Count);
        isFirst = false;
    }

    void OnClickClose()
    {
        ViewMgr.Instance.HideView(ObjectName._Canvas_Collection);
        StaticData.currentGameState = StaticData.GameState.GameUI;
    }

    void OnClickCloseSell()
    {
        HideSellCollectionItem();
    }

    void OnClickCloseLevelUp()
    {
        HideCollectionBuffLevelUp();
    }
    void OnClickCollectionBuffLevelUp()
    {
        // Levels up first, because hiding resets the stored ID to -1.
        CollectionBuffLevelUp();
        HideCollectionBuffLevelUp();
    }

    void OnClickSell()
    {
        // Uses the ID stored by SellCollectionItem, which is -1 if the panel was never opened or
        // is already hidden.
        MonoBehaviourSingleton<GameLogic>.Instance.SellCollectionItem(mSellCollectionItemID);
        GoogleAnalyticsV4.instance.LogEvent("sell", "clickSell", "collectionItem" + mSellCollectionItemID, 0);
        HideSellCollectionItem();
    }

    void onInitializeItem(GameObject go, int dataIndex)
    {
        CollectionCtrl ctrl = go.GetComponent<CollectionCtrl>();
        if (ctrl != null)
        {
            // Scroll data indexes start at 0 and collection IDs at 1, so index 0 loads collection
            // 1.
            ctrl.Init(MonoBehaviourSingleton<GameLogic>.Instance.GetCollectionInfoByID(dataIndex + 1));
        }
    }

    public void RefreshAllItem()
    {
        // Refreshes only the entries the scroll view currently holds, each by its own Index plus
        // one.
        foreach(NBScrollViewItem item in nbScrollView.ListItem)
        {
            CollectionCtrl ctrl = item.gameObject.GetComponent<CollectionCtrl>();
            if (ctrl != null)
            {
                ctrl.Init(MonoBehaviourSingleton<GameLogic>.Instance.GetCollectionInfoByID(item.Index + 1));
            }
        }
    }

    public void SellCollectionItem(int collectionItemID)
    {
        if (go_SellCollectionItem != null)
        {
            // The ID is stored only when the panel exists; otherwise the call does nothing.
            mSellCollectionItemID = collectionItemID;
            CollectionItemInfo info = MonoBehaviourSingleton<GameLogic>.Instance.GetCollectionItemInfoByID(collectionItemID);
            
            if (image_Sell != null)
            {
                image_Sell.sprite = Resources.Load<Sprite>("UI/Item/" + info.imageName);
            }

            go_SellCollectionItem.SetActive(true);
        }
    }

    public void ShowCollectionBuffLevelUp(int collectionID)
    {
        if (go_CollectionBuffLevelUp != null)
        {
            mCollectionBuffLevelUpID = collectionID;
            CollectionInfo info = MonoBehaviourSingleton<GameLogic>.Instance.GetCollectionInfoByID(collectionID);
            if (info != null && text_BuffDes != null)
            {
                text_BuffDes.text = info.buffDescription;
            }
            if (button_LevelUp)
            {
                // The button stays visible but can be pressed only while the level-up check
                // passes.
                if (MonoBehaviourSingleton<GameLogic>.Instance.CheckCollectionLevelUp(collectionID))
                {
                    button_LevelUp.interactable = true;
                }
                else
                {
                    button_LevelUp.interactable = false;
                }
            }

            // The "00" format pads to two digits, so collection 7 logs as "collection07".
            GoogleAnalyticsV4.instance.LogEvent("buttons", "mainmenu", "collection" + collectionID.ToString("00"), 0);
            
            go_CollectionBuffLevelUp.SetActive(true);
        }
    }

    public void CollectionBuffLevelUp()
    {
        // The event is logged only when the level-up reports success; ID 12 logs as
        // "upCollection12".
        if (MonoBehaviourSingleton<GameLogic>.Instance.CollectionLevelUp(mCollectionBuffLevelUpID))
        {
            GoogleAnalyticsV4.instance.LogEvent("buttons", "mainmenu", "upCollection" + mCollectionBuffLevelUpID.ToString("00"), 0);
        }
    }

    void HideSellCollectionItem()
    {
        if (go_SellCollectionItem != null)
        {
            go_SellCollectionItem.SetActive(false);
        }
        mSellCollectionItemID = -1;
    }

    void HideCollectionBuffLevelUp()
    {
        if (go_CollectionBuffLevelUp != null)
        {
            go_CollectionBuffLevelUp.SetActive(false);
        }
        mCollectionBuffLevelUpID = -1;
    }
    #endregion
}
