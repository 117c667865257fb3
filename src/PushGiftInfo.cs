using System.Collections.Generic;

/// <summary>
/// A push gift. offDays is the gap in days since the last reward day from which a local push gives
/// it (0: only sent by id); a new PushGiftInfo has no giftList.
/// </summary>
public class PushGiftInfo
{
    public int Id;
    public string name;
    public int offDays;
    public List<PushGiftItemInfo> giftList;
}
