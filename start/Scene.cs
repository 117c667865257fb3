/*
 * Builds the game's object tree under one root canvas and lets the console drive it. Build creates
 * the camera, tagged loading object, player, GameLogic and the root with ViewMgr, then adds each
 * view as a hidden child of the root. Fill gives every object-typed field of a canvas its own
 * child, and Group then moves named children under a group child. Find, Click and Screen walk the
 * finished tree depth-first through Below and address objects by PathOf paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity editor's and player's part: lays out the scene the editor held, hands in the
/// launch parameter, passes clicks and tells what the visible screens show. The tests build their
/// scene with it too.
/// </summary>
public static class Scene
{
    /// <summary>How many entries the editor gave each list field (gift slots, markers, row items).</summary>
    private const int ListLength = 8;

    public static GameObject Root { get; private set; }

    public static void Build(string launchParam)
    {
        Engine.Reset();
        // GetLaunchParam hands this value back to whatever asks the analytics instance for it.
        GoogleAnalyticsV4.instance.launchParam = launchParam;

        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        new GameObject("_Loading_Start").tag = "_Loading_Start";
        // The Animator is added before PlayerAnimator, whose playAnger fetches it with
        // GetComponent.
        new GameObject("Player").AddComponent<Animator>().gameObject.AddComponent<PlayerAnimator>();
        // Placing GameLogic in the scene lets MonoBehaviourSingleton's Instance find it with
        // FindObjectOfType instead of making a fresh object.
        new GameObject("GameLogic").AddComponent<GameLogic>();
        Root = new GameObject("Canvas");
        // ShowView and HideView look views up with FindChild on this root, so every view must be a
        // direct child of it.
        Root.AddComponent<ViewMgr>();

        Transform loading = View(ObjectName._Canvas_Loading, typeof(Canvas_Loading)).transform;
        Child(loading, "start_Btn").gameObject.AddComponent<Button>();
        Transform slider = Child(loading, "sliderbg");
        Child(slider, "num").gameObject.AddComponent<Text>();
        Child(slider, "amount").gameObject.AddComponent<Image>();

        Component gameUI = View(ObjectName._Canvas_GameUI, typeof(Canvas_GameUI));
        // ExchangeAward sits under the game view, so its award picture and text show only while
        // that view is active.
        Fill(Child(gameUI.transform, "ExchangeAward").gameObject.AddComponent<ExchangeAward>());
        View(ObjectName._Canvas_NewSlots, null);
        View(ObjectName._Canvas_NewTurntable, null);
        View(ObjectName._Canvas_OnlineReward, typeof(Canvas_OnlineReward));
        View(ObjectName._Canvas_OnlineRewardHelp, typeof(Canvas_OnlineRewardHelp));
        View(ObjectName._Canvas_Help, typeof(Canvas_Help));
        View(ObjectName._canvas_tooltip_confirm, typeof(Canvas_TooltipConfirm));

        Canvas_PushGift gift = (Canvas_PushGift)View(ObjectName._Canvas_PushGift, typeof(Canvas_PushGift));
        gift.gameObject.AddComponent<Animator>();
        for (int i = 0; i < ListLength; i++)
        {
            // For slot 3 this moves itemIcns3 and itemNames3, which Fill made, under a new child
            // "slot3".
            Group(gift.transform, Child(gift.transform, "slot" + i).name, gift.itemIcns[i].name, gift.itemNames[i].name);
        }

        Canvas_Collection collection = (Canvas_Collection)View(ObjectName._Canvas_Collection, typeof(Canvas_Collection));
        // Each group name must be a child Fill already made from the canvas's fields.
        Group(collection.transform, "go_SellCollectionItem", "button_Sell", "button_CloseSell", "image_Sell");
        Group(collection.transform, "go_CollectionBuffLevelUp", "button_LevelUp", "button_CloseLevelUp", "text_BuffDes");
        for (int i = 0; i < ListLength; i++)
        {
            // The rows go under the scroll view's own object because NBScrollView.Init binds data
            // index i to child i.
            Transform row = Child(collection.nbScrollView.transform, "row" + i);
            // Init calls GetComponent<NBScrollViewItem> on every child, so each row needs one.
            row.gameObject.AddComponent<NBScrollViewItem>();
            CollectionCtrl ctrl = row.gameObject.AddComponent<CollectionCtrl>();
            Fill(ctrl);
            for (int j = 0; j < ListLength; j++)
            {
                // For j = 2 this moves text_ItemCounts2 under button_Items2, so when
                // CollectionCtrl.Init hides an unused item button its count is hidden with it.
                Group(row, ctrl.button_Items[j].name, ctrl.text_ItemCounts[j].name);
            }
        }

        Component shop = View(ObjectName._Canvas_Shop, typeof(Canvas_ShopNew));
        for (int n = 1; n <= 6; n++)
        {
            // For n = 3, the buy button, both counts, both sprites, the timer and cd_black3 all go
            // under obj_ShopItem3.
            Group(shop.transform, "obj_ShopItem" + n, "button_BuyItem" + n, "tBuyCount" + n, "tConsumeCount" + n,
                "spr_ShopItem" + n, "spr_ShopMoney" + n, "tTimeText" + n, "cd_black" + n);
        }

        // Neither call reorders siblings, so Screen lists the loading view first, as it was
        // created first.
        ViewMgr.Instance.ShowView(ObjectName._Canvas_GameUI);
        ViewMgr.Instance.ShowView(ObjectName._Canvas_Loading);
    }

    /// <summary>A view: an inactive child of the root carrying its canvas, its fields filled.</summary>
    private static Component View(string name, Type canvas)
    {
        Transform view = Child(Root.transform, name);
        // Unity holds back Awake on an inactive object until it is activated, so the fields Fill
        // sets below are in place before a canvas's Awake reads them.
        view.gameObject.SetActive(false);
        if (canvas == null)
        {
            return view;
        }
        Component component = view.gameObject.AddComponent(canvas);
        Fill(component);
        return component;
    }

    private static Transform Child(Transform parent, string name)
    {
        Transform child = new GameObject(name).transform;
        child.parent = parent;
        return child;
    }

    /// <summary>Moves the named children of a parent under its child groupName.</summary>
    private static void Group(Transform parent, string groupName, params string[] names)
    {
        // FindChild searches only the direct children of parent.
        Transform group = parent.FindChild(groupName);
        foreach (string name in names)
        {
            parent.FindChild(name).parent = group;
        }
    }

    /// <summary>
    /// Gives each inspector field (a widget, object or list of them) a child of the field's type
    /// named after it; plain objects start hidden, as the editor's panels do.
    /// </summary>
    private static void Fill(Component component)
    {
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Only List<T> counts as a list; arrays and other collections are treated as single
            // fields and are skipped by the type test below.
            bool isList = field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>);
            Type type = isList ? field.FieldType.GetGenericArguments()[0] : field.FieldType;
            // Fields of any other type, such as strings, numbers or plain data objects, are left
            // for the canvas to set.
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
            {
                continue;
            }
            if (!isList)
            {
                field.SetValue(component, Widget(component.transform, field.Name, type));
                continue;
            }
            // Items are named after the field plus their index, e.g. button_Items0 to
            // button_Items7.
            IList list = (IList)Activator.CreateInstance(field.FieldType);
            for (int i = 0; i < ListLength; i++)
            {
                list.Add(Widget(component.transform, field.Name + i, type));
            }
            field.SetValue(component, list);
        }
    }

    private static object Widget(Transform parent, string name, Type type)
    {
        GameObject go = Child(parent, name).gameObject;
        if (type != typeof(GameObject))
        {
            return go.AddComponent(type);
        }
        // GameObject fields start hidden; component fields stay active.
        go.SetActive(false);
        return go;
    }

    /// <summary>The object at a path below the root; the path may be cut short at the front.</summary>
    public static Transform Find(string path)
    {
        // Prefixing "/" makes a match end on a whole name: "button_Sell" matches
        // ".../go_SellCollectionItem/button_Sell" but not "xbutton_Sell". An active match wins;
        // otherwise the first in depth-first order.
        List<Transform> found = Below(Root.transform).Where(t => ("/" + PathOf(t)).EndsWith("/" + path)).ToList();
        return found.FirstOrDefault(t => t.gameObject.activeInHierarchy) ?? found.FirstOrDefault();
    }

    /// <summary>Clicks the button at a path; false when there is none or it can't take the click.</summary>
    public static bool Click(string path)
    {
        // A missing path gives a null button, so the result is false.
        Button button = Find(path)?.GetComponent<Button>();
        return button != null && button.Click();
    }

    /// <summary>What the visible screens show: texts, pictures and buttons, a line each.</summary>
    public static string Screen()
    {
        StringBuilder shown = new StringBuilder();
        shown.AppendLine("(coins " + StaticData.currentTotalCoins + ", magic coins " + StaticData.currentTotalMagicCoin + ", clock " + Engine.time.ToString("0.#") + " s)");
        // Objects inside a hidden view are skipped, since activeInHierarchy is false for them.
        foreach (Transform t in Below(Root.transform).Where(t => t.gameObject.activeInHierarchy))
        {
            string line = "";
            Text text = t.GetComponent<Text>();
            Image image = t.GetComponent<Image>();
            Button button = t.GetComponent<Button>();
            if (text != null) line += " \"" + text.text + "\"";
            // A part-filled image shows its fill with two decimals, e.g. a fillAmount of 0.25 adds
            // "filled 0.25".
            if (image != null) line += " [" + (image.sprite == null ? "" : image.sprite.name) + (image.fillAmount < 1 ? " filled " + image.fillAmount.ToString("0.00") : "") + "]";
            if (button != null) line += button.enabled && button.interactable ? " (click)" : " (can't click)";
            // Each view prints as a header even when it holds no widgets; deeper objects print
            // only when they carry a text, image or button.
            if (t.parent == Root.transform) shown.AppendLine("== " + t.name + " ==");
            else if (line != "") shown.AppendLine("  " + PathOf(t) + line);
        }
        return shown.ToString();
    }

    private static IEnumerable<Transform> Below(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            // Pre-order: a parent is yielded before its whole subtree, so output follows the tree
            // top to bottom.
            yield return parent.GetChild(i);
            foreach (Transform t in Below(parent.GetChild(i)))
            {
                yield return t;
            }
        }
    }

    private static string PathOf(Transform t)
    {
        // Paths start at the view, leaving out the root's own name.
        return t.parent == Root.transform ? t.name : PathOf(t.parent) + "/" + t.name;
    }
}
