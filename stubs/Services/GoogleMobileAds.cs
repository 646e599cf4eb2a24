// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): banners. There is no ad network here,
// so a banner request always loads; the banners on screen are kept in BannerView.shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class MobileAds
	{
		public static bool initialized;

		public static void Initialize(string appId)
		{
			initialized = true;
			Debug.Log("MobileAds: initialized " + appId);
		}
	}

	public enum AdPosition
	{
		Top
	}

	public class AdSize
	{
		public int Width, Height;

		public static readonly AdSize SmartBanner = new AdSize(-1, -2);

		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}
	}

	public class AdRequest
	{
		public Dictionary<string, string> Extras = new Dictionary<string, string>();

		public class Builder
		{
			AdRequest request = new AdRequest();

			public Builder AddExtra(string key, string value)
			{
				request.Extras[key] = value;
				return this;
			}

			public AdRequest Build()
			{
				return request;
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class BannerView
	{
		// Banners loaded and neither hidden nor destroyed, in load order.
		public static List<BannerView> shown = new List<BannerView>();

		public string adUnitId;
		public AdSize adSize;
		public int x, y;
		public AdRequest request;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary>
		/// The position is ignored in this stub, leaving x and y at 0; the SDK places the banner
		/// there.
		/// </summary>
		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.adSize = adSize;
		}

		public BannerView(string adUnitId, AdSize adSize, int x, int y)
		{
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.x = x;
			this.y = y;
		}

		public void LoadAd(AdRequest request)
		{
			this.request = request;
			if (!shown.Contains(this))
			{
				shown.Add(this);
			}
			// Raised at once inside LoadAd, with OnAdFailedToLoad never raised; the SDK raises
			// either one later, after a network load.
			if (OnAdLoaded != null)
			{
				OnAdLoaded(this, EventArgs.Empty);
			}
		}

		public void Hide()
		{
			shown.Remove(this);
		}

		public void Destroy()
		{
			shown.Remove(this);
		}
	}
}
