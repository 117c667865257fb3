/// <summary>
/// Names of the view objects that ViewMgr shows and hides.
/// </summary>
public class ObjectName
{
    /// <summary>
    /// ViewMgr finds each view as a child whose name equals this value exactly.
    /// </summary>
    public const string _Canvas_Loading = "_Canvas_Loading";
    public const string _Canvas_GameUI = "_Canvas_GameUI";
    public const string _Canvas_NewSlots = "_Canvas_NewSlots";
    public const string _Canvas_NewTurntable = "_Canvas_NewTurntable";
    public const string _Canvas_PushGift = "_Canvas_PushGift";
    public const string _Canvas_OnlineReward = "_Canvas_OnlineReward";
    public const string _Canvas_OnlineRewardHelp = "_Canvas_OnlineRewardHelp";
    public const string _Canvas_Collection = "_Canvas_Collection";
    public const string _Canvas_Shop = "_Canvas_Shop";
    public const string _Canvas_Help = "_Canvas_Help";
    /// <summary>
    /// Unlike the others, this name is lower case; the match is case-sensitive, so the view object
    /// must be named the same way.
    /// </summary>
    public const string _canvas_tooltip_confirm = "_canvas_tooltip_confirm";
}
