/*
 * Grants and displays the reward for one online-reward tier. Each tier adds a fixed number of
 * magic coins, and the last tier adds a random amount. The coins are granted in the same step that
 * writes the label, so calling ShowReward twice grants twice.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Canvas_OnlineReward : BaseUI
{
    #region Property
    private static Canvas_OnlineReward instance;
    public static Canvas_OnlineReward Instance
    {
        get
        {
            return instance;
        }
    }
    public Button button_Close;
    public Image image_RewardItem;
    public Text text_RewardNum;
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

    void OnClickClose()
    {
        ViewMgr.Instance.HideView(ObjectName._Canvas_OnlineReward);
    }

    public void ShowReward(OnlineRewardType type)
    {
        // With either widget missing, the method returns before granting anything.
        if (image_RewardItem == null || text_RewardNum == null)
        {
            return;
        }
        
        if(type == OnlineRewardType.Level1)
        {
            // Every tier uses this sprite and label format, such as "Get [MagicCoin]  x 10" for
            // Level1. Only the amount differs: 10, 20, 40, 60, 100, 150 and 200 for Level1 to
            // Level7.
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            short num = 10;
            // Type 1 is magic coins, matching the label.
            CalculateTotalCoin.addMagicOrCoin(1, num);
            text_RewardNum.text = string.Format("Get [{0}]  x {1}","MagicCoin",num);
        }else if (type == OnlineRewardType.Level2)
        {
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            
            short num = 20;
            CalculateTotalCoin.addMagicOrCoin(1, num);
            text_RewardNum.text = string.Format("Get [{0}]  x {1}", "MagicCoin", num);
        }
        else if (type == OnlineRewardType.Level3)
        {
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            short num = 40;
            CalculateTotalCoin.addMagicOrCoin(1, num);
            text_RewardNum.text = string.Format("Get [{0}]  x {1}", "MagicCoin", num);
        }
        else if (type == OnlineRewardType.Level4)
        {
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            short num = 60;
            CalculateTotalCoin.addMagicOrCoin(1, num);
            text_RewardNum.text = string.Format("Get [{0}]  x {1}", "MagicCoin", num);
        }
        else if (type == OnlineRewardType.Level5)
        {
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            short num = 100;
            CalculateTotalCoin.addMagicOrCoin(1, num);
            text_RewardNum.text = string.Format("Get [{0}]  x {1}", "MagicCoin", num);
        }
        else if (type == OnlineRewardType.Level6)
        {
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            short num = 150;
            CalculateTotalCoin.addMagicOrCoin(1, num);
            text_RewardNum.text = string.Format("Get [{0}]  x {1}", "MagicCoin", num);
        }
        else if (type == OnlineRewardType.Level7)
        {
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            short num = 200;
            CalculateTotalCoin.addMagicOrCoin(1, num);
            text_RewardNum.text = string.Format("Get [{0}]  x {1}", "MagicCoin", num);
        }
        else if (type == OnlineRewardType.Level8)
        {
            image_RewardItem.sprite = Resources.Load<Sprite>("UI/Item/Item_MagicCoin");
            // The integer overload excludes the upper bound, so the amount is 1 to 19.
            short num = (short)UnityEngine.Random.Range(1, 20);
            CalculateTotalCoin.addMagicOrCoin(1, num);
            text_RewardNum.text = string.Format("Get [{0}]  x {1}", "MagicCoin", num);
        }

        // Runs for any type. A type that matches no branch grants nothing and keeps the previous
        // sprite and text, which are then resized as they are.
        image_RewardItem.SetNativeSize();
    }
    #endregion
}
