using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main screen of the game: the board and push counts, and the buttons that open the shop, the
/// collection album, the help page and the online reward help.
/// </summary>
public class Canvas_GameUI : BaseUI
{
    #region Property
    private static Canvas_GameUI mInstance;
    public static Canvas_GameUI Instance
    {
        get
        {
            return mInstance;
        }
    }
    public Button button_Shop;
    public Button button_Collection;
    public Button button_Help;
    public Button button_OnlineRewardHelp;
    public Text text_BoardCount;
    public Text text_PushCount;
    #endregion

    #region GameFunc

    void Awake()
    {
        mInstance = this;
        button_Shop.onClick.AddListener(() => ViewMgr.Instance.ShowView(ObjectName._Canvas_Shop));
        button_Collection.onClick.AddListener(() => ViewMgr.Instance.ShowView(ObjectName._Canvas_Collection));
        button_Help.onClick.AddListener(() => ViewMgr.Instance.ShowView(ObjectName._Canvas_Help));
        button_OnlineRewardHelp.onClick.AddListener(() => ViewMgr.Instance.ShowView(ObjectName._Canvas_OnlineRewardHelp));
        showDaoJuCount(1);
        showDaoJuCount(2);
    }

    /// <summary>
    /// Shows an item count: 1 the board (Item_Wall) count, 2 the push (Item_Push) count.
    /// </summary>
    public void showDaoJuCount(int type)
    {
        if (type == 1)
        {
            text_BoardCount.text = StaticData.boardCount.ToString();
        }
        else if (type == 2)
        {
            text_PushCount.text = StaticData.movePanelCount.ToString();
        }
    }

    #endregion
}
