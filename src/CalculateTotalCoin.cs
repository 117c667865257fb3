using UnityEngine;

/// <summary>
/// Changes a balance and saves it.
/// </summary>
public class CalculateTotalCoin
{
    /// <summary>
    /// type 0 coins, 1 magic coins; a negative num spends.
    /// </summary>
    public static void addMagicOrCoin(short type, short num)
    {
        if (type == 0)
        {
            StaticData.currentTotalCoins += num;
            PlayerPrefs.SetInt("currentTotalCoins", StaticData.currentTotalCoins);
        }
        else if (type == 1)
        {
            StaticData.currentTotalMagicCoin += num;
            PlayerPrefs.SetInt("currentTotalMagicCoin", StaticData.currentTotalMagicCoin);
        }
    }
}
