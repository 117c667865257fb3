using UnityEngine;

/// <summary>
/// The player's online reward: while the game runs, a tier falls due every
/// CommonConfig.OnlineRewardInterval seconds; Level8 repeats after Level7.
/// </summary>
public class PlayerManager : MonoBehaviourSingleton<PlayerManager>
{
    /// <summary>
    /// The last tier claimed, kept in PlayerPrefs.
    /// </summary>
    public OnlineRewardType LastGetRewardType
    {
        get { return (OnlineRewardType)PlayerPrefs.GetInt("LastGetRewardType"); }
        set { PlayerPrefs.SetInt("LastGetRewardType", (int)value); }
    }

    public void StartOnlineReward()
    {
        InvokeRepeating("GetOnlineReward", CommonConfig.OnlineRewardInterval, CommonConfig.OnlineRewardInterval);
    }

    void GetOnlineReward()
    {
        if (LastGetRewardType < OnlineRewardType.Level8)
        {
            LastGetRewardType++;
        }
        ViewMgr.Instance.ShowView(ObjectName._Canvas_OnlineReward);
        Canvas_OnlineReward.Instance.ShowReward(LastGetRewardType);
    }
}
