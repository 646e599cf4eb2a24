/// <summary>
/// Side of the screen where AdsUtility.showBigBanner puts the big banner.
/// </summary>
public enum BigBannerPosition
{
    Left,
    Right
}
