using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Grants items by id and shows the last award's picture and count. The id of an item is its place
/// in itemNames; items with no count of their own in StaticData are counted in PlayerPrefs under
/// their name.
/// </summary>
public class ExchangeAward : MonoBehaviourSingleton<ExchangeAward>
{
    private static readonly string[] itemNames = { "Item_Coin", "Item_MagicCoin", "Item_Push", "Item_Wall", "Item_PrizeBox", "Item_Slot", "Item_Turntable" };
    public Image image_Award;
    public Text text_Award;

    public int ObjectNameGetItemId(string objectName)
    {
        return Array.IndexOf(itemNames, objectName);
    }

    public void showAward(int itemId, int number)
    {
        string itemName = itemNames[itemId];
        if (itemName == "Item_Coin")
        {
            CalculateTotalCoin.addMagicOrCoin(0, (short)number);
        }
        else if (itemName == "Item_MagicCoin")
        {
            CalculateTotalCoin.addMagicOrCoin(1, (short)number);
        }
        else if (itemName == "Item_Push")
        {
            StaticData.movePanelCount += number;
            Canvas_GameUI.Instance.showDaoJuCount(2);
        }
        else if (itemName == "Item_Wall")
        {
            StaticData.boardCount += number;
            Canvas_GameUI.Instance.showDaoJuCount(1);
        }
        else
        {
            PlayerPrefs.SetInt(itemName, PlayerPrefs.GetInt(itemName) + number);
        }
        image_Award.sprite = Resources.Load<Sprite>("UI/Item/" + itemName);
        text_Award.text = "x" + number;
    }
}
