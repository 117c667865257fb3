/*
 * Keeps the most recently woken help canvas reachable through a static Instance property.
 */
using UnityEngine;

public class Canvas_Help : BaseUI
{
    #region Property
    private static Canvas_Help mInstance;
    public static Canvas_Help Instance
    {
        get
        {
            return mInstance;
        }
    }
    #endregion

    #region GameFunc

    void Awake()
    {
        mInstance = this;
    }

    #endregion
}
