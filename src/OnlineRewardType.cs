/// <summary>
/// Online reward tiers; the number of a tier is how many tiers have been claimed with it.
/// </summary>
public enum OnlineRewardType
{
    None = 0,
    Level1 = 1,
    Level2 = 2,
    Level3 = 3,
    Level4 = 4,
    Level5 = 5,
    Level6 = 6,
    Level7 = 7,
    Level8 = 8,
}
