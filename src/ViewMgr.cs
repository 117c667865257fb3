using System;
using UnityEngine;

/// <summary>
/// Shows and hides the views: each view is a child object of this one, named as in ObjectName.
/// </summary>
public class ViewMgr : MonoBehaviourSingleton<ViewMgr>
{
    /// <summary>
    /// Shows a view. hideViewName is a view hidden as this one shows, onShown is called once it is
    /// shown, and toFront puts it in front of the other views (last among them).
    /// </summary>
    public void ShowView(string viewName, string hideViewName = null, Action onShown = null, bool toFront = false)
    {
        Transform view = transform.FindChild(viewName);
        if (view == null)
        {
            return;
        }
        if (hideViewName != null)
        {
            HideView(hideViewName);
        }
        if (toFront)
        {
            view.SetAsLastSibling();
        }
        view.gameObject.SetActive(true);
        if (onShown != null)
        {
            onShown();
        }
    }

    public void HideView(string viewName)
    {
        Transform view = transform.FindChild(viewName);
        if (view != null)
        {
            view.gameObject.SetActive(false);
        }
    }
}
