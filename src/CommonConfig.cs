/// <summary>
/// Fixed settings of the game.
/// </summary>
public class CommonConfig
{
    public static bool SlotFirst = true;
    public static bool TurntableFirst = false;
    /// <summary>
    /// Names of the gem balances shared between the maker's apps.
    /// </summary>
    public const string GreenDiamondName = "GreenDiamond";
    public const string RedDiamondName = "RedDiamond";
    /// <summary>
    /// Seconds of play between two online reward tiers.
    /// </summary>
    public const float OnlineRewardInterval = 300f;
    /// <summary>
    /// Offline reward: coins per minute away, and the most it pays.
    /// </summary>
    public const int OfflineCoinsPerMinute = 1;
    public const int OfflineCoinsMax = 200;
    /// <summary>
    /// Seconds after the game starts before the more-games offer.
    /// </summary>
    public const float GetMoreGameDelay = 60f;
}
