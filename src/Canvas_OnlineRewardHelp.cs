/*
 * Help panel for online rewards that, each time it is shown, marks the tiers already claimed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class Canvas_OnlineRewardHelp : BaseUI {
    #region Property
    private static Canvas_OnlineRewardHelp instance;
    public static Canvas_OnlineRewardHelp Instance
    {
        get
        {
            return instance;
        }
    }
    public Button button_Close;
    public List<GameObject> getObject;
    #endregion

    #region GameFunc

    void Awake()
    {
        instance = this;
        if (button_Close != null)
        {
            button_Close.onClick.AddListener(OnClickClose);
        }
    }

    void OnEnable()
    {
        //显示所有已领取奖励的标记
        for (int i = 0; i < (int)PlayerManager.Instance.LastGetRewardType; i++)
        {
            // LastGetRewardType, read as an integer, is how many markers to turn on from the
            // start; a value of 3 turns on markers 0 to 2. getObject needs at least that many
            // entries. Markers are only switched on here, never off.
            getObject[i].SetActive(true);
        }
    }

    void OnClickClose()
    {
        ViewMgr.Instance.HideView(ObjectName._Canvas_OnlineRewardHelp);
    }

    #endregion
}
