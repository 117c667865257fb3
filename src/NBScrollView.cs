using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scroll view whose rows are the NBScrollViewItem objects laid out under it: Init binds data index i
/// to row i through onInitializeItem and hides the rows it does not need.
/// </summary>
public class NBScrollView : MonoBehaviour
{
    public Action<GameObject, int> onInitializeItem;
    private List<NBScrollViewItem> listItem = new List<NBScrollViewItem>();
    public List<NBScrollViewItem> ListItem
    {
        get { return listItem; }
    }

    public void Init(int count)
    {
        listItem.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            NBScrollViewItem item = transform.GetChild(i).GetComponent<NBScrollViewItem>();
            item.gameObject.SetActive(i < count);
            if (i < count)
            {
                item.Index = i;
                listItem.Add(item);
                onInitializeItem(item.gameObject, i);
            }
        }
    }
}
