/// <summary>
/// One collection item: its picture and what it sells for, in coins.
/// </summary>
public class CollectionItemInfo
{
    public int id;
    public string imageName;
    public int price;
}
