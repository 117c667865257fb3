using System.Collections.Generic;

/// <summary>
/// One collection of the album: its bonus and the items it is made of.
/// </summary>
public class CollectionInfo
{
    public int id;
    public string buffDescription;
    public List<int> itemIds = new List<int>();
}
