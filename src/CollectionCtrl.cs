using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the collection album: the collection's items with their owned counts, and its level.
/// Clicking an item offers to sell it; clicking the bonus offers the level-up.
/// </summary>
public class CollectionCtrl : MonoBehaviour
{
    public List<Button> button_Items;
    public List<Text> text_ItemCounts;
    public Text text_Level;
    public Button button_Buff;
    private CollectionInfo mInfo;

    void Awake()
    {
        for (int i = 0; i < button_Items.Count; i++)
        {
            int index = i;
            button_Items[i].onClick.AddListener(() => Canvas_Collection.Instance.SellCollectionItem(mInfo.itemIds[index]));
        }
        button_Buff.onClick.AddListener(() => Canvas_Collection.Instance.ShowCollectionBuffLevelUp(mInfo.id));
    }

    public void Init(CollectionInfo info)
    {
        mInfo = info;
        GameLogic logic = MonoBehaviourSingleton<GameLogic>.Instance;
        for (int i = 0; i < button_Items.Count; i++)
        {
            button_Items[i].gameObject.SetActive(i < info.itemIds.Count);
            if (i < info.itemIds.Count)
            {
                CollectionItemInfo item = logic.GetCollectionItemInfoByID(info.itemIds[i]);
                button_Items[i].image.sprite = Resources.Load<Sprite>("UI/Item/" + item.imageName);
                text_ItemCounts[i].text = "x" + logic.GetCollectionItemCount(item.id);
            }
        }
        text_Level.text = "Lv." + logic.GetCollectionLevel(info.id);
    }
}
