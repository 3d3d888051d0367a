// Stand-in for AdMob (GoogleMobileAds.Api): no ad is fetched or shown. With a network a banner
// prints when it loads and an interstitial loads and can be shown once; offline nothing loads.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);
		readonly int width, height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return width + "x" + height;
		}
	}

	public class BannerView
	{
		readonly AdSize size;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			size = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			if (Engine.network)
				Console.WriteLine("[admob] banner " + size + " at " + position);
		}
	}

	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = Engine.network;
			if (loaded)
				Console.WriteLine("[admob] interstitial loaded");
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (loaded)
				Console.WriteLine("[admob] interstitial shown");
			loaded = false;
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
