using UnityEngine;

/// <summary>
/// A row of an NBScrollView; Index is the data index bound to it.
/// </summary>
public class NBScrollViewItem : MonoBehaviour
{
    public int Index;
}
