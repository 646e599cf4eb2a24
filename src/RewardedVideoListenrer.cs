/// <summary>
/// Implemented by the screens that ask for a rewarded video; AdmobMediationManager calls it on
/// the calling script when the video has been watched to the end.
/// </summary>
public interface RewardedVideoListenrer
{
    void RewardedVideoComplete();
}
