// Stand-in for the ironSource mediation SDK (IronSource.Agent, IronSourceEvents): interstitials and
// rewarded videos. There is no ad network here: a loaded interstitial is ready at once, a rewarded
// video is available after init, and showing one plays it to the end, firing the events the real
// SDK fires. IronSource.Agent counts what was shown.
using System;
using UnityEngine;

public class IronSourceError
{
	public int code;
	public string description;

	public IronSourceError(int code, string description)
	{
		this.code = code;
		this.description = description;
	}

	public override string ToString()
	{
		return code + " : " + description;
	}
}

public class IronSourcePlacement
{
	public string placementName, rewardName;
	public int rewardAmount;

	public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
	{
		this.placementName = placementName;
		this.rewardName = rewardName;
		this.rewardAmount = rewardAmount;
	}
}

public interface IronSourceIAgent
{
	void onApplicationPause(bool pause);
	void init(string appKey);
	void validateIntegration();
	void shouldTrackNetworkState(bool track);
	void loadInterstitial();
	bool isInterstitialReady();
	void showInterstitial();
	bool isRewardedVideoAvailable();
	void showRewardedVideo();
}

public class IronSource : IronSourceIAgent
{
	public static IronSource Agent = new IronSource();

	public bool initialized, interstitialReady, rewardedVideoAvailable;
	public int interstitialsLoaded, interstitialsShown, rewardedShown;

	/// <summary>
	/// Does nothing here, while the SDK passes the pause state on to its native side.
	/// </summary>
	public void onApplicationPause(bool pause)
	{
	}

	/// <summary>
	/// Rewarded availability is reported at once, inside init, while the SDK reports it only after
	/// a video has loaded from a network.
	/// </summary>
	public void init(string appKey)
	{
		initialized = true;
		Debug.Log("IronSource: init " + appKey);
		rewardedVideoAvailable = true;
		IronSourceEvents.rewardedVideoAvailabilityChanged(true);
	}

	public void validateIntegration()
	{
		Debug.Log("IronSource: integration valid");
	}

	public void shouldTrackNetworkState(bool track)
	{
	}

	public void loadInterstitial()
	{
		interstitialsLoaded++;
		interstitialReady = true;
		IronSourceEvents.interstitialAdReady();
	}

	public bool isInterstitialReady()
	{
		return interstitialReady;
	}

	public void showInterstitial()
	{
		if (!interstitialReady)
		{
			IronSourceEvents.interstitialAdShowFailed(new IronSourceError(509, "No ads to show"));
			return;
		}
		interstitialReady = false;
		interstitialsShown++;
		// Opened and closed both fire at once, inside this call, while the SDK fires them when the
		// ad really opens and when the player dismisses it.
		IronSourceEvents.interstitialAdOpened();
		IronSourceEvents.interstitialAdClosed();
	}

	public bool isRewardedVideoAvailable()
	{
		return rewardedVideoAvailable;
	}

	public void showRewardedVideo()
	{
		if (!rewardedVideoAvailable)
		{
			IronSourceEvents.rewardedVideoAdShowFailed(new IronSourceError(509, "No ads to show"));
			return;
		}
		rewardedShown++;
		IronSourceEvents.rewardedVideoAdRewarded(new IronSourcePlacement("DefaultRewardedVideo", "Virtual Item", 1));
		IronSourceEvents.rewardedVideoAdClosed();
	}
}

public class IronSourceEvents
{
	public static event Action onInterstitialAdReadyEvent;
	public static event Action<IronSourceError> onInterstitialAdShowFailedEvent;
	public static event Action onInterstitialAdOpenedEvent;
	public static event Action onInterstitialAdClosedEvent;
	public static event Action onRewardedVideoAdClosedEvent;
	public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;
	public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
	public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;

	internal static void interstitialAdReady()
	{
		if (onInterstitialAdReadyEvent != null) onInterstitialAdReadyEvent();
	}

	internal static void interstitialAdShowFailed(IronSourceError error)
	{
		if (onInterstitialAdShowFailedEvent != null) onInterstitialAdShowFailedEvent(error);
	}

	internal static void interstitialAdOpened()
	{
		if (onInterstitialAdOpenedEvent != null) onInterstitialAdOpenedEvent();
	}

	internal static void interstitialAdClosed()
	{
		if (onInterstitialAdClosedEvent != null) onInterstitialAdClosedEvent();
	}

	internal static void rewardedVideoAdClosed()
	{
		if (onRewardedVideoAdClosedEvent != null) onRewardedVideoAdClosedEvent();
	}

	internal static void rewardedVideoAvailabilityChanged(bool available)
	{
		if (onRewardedVideoAvailabilityChangedEvent != null) onRewardedVideoAvailabilityChangedEvent(available);
	}

	internal static void rewardedVideoAdRewarded(IronSourcePlacement placement)
	{
		if (onRewardedVideoAdRewardedEvent != null) onRewardedVideoAdRewardedEvent(placement);
	}

	internal static void rewardedVideoAdShowFailed(IronSourceError error)
	{
		if (onRewardedVideoAdShowFailedEvent != null) onRewardedVideoAdShowFailedEvent(error);
	}
}
