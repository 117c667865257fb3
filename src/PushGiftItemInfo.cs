/// <summary>
/// One item of a push gift: itemType 1 (addSelf) or 2 (terrace), the item's object name, how many.
/// </summary>
public class PushGiftItemInfo
{
    public int itemType;
    public string itemId;
    public int itemNumber;
}
