// Stand-in for the Google Mobile Ads plug-in's API classes. They hand on to the plug-in's own
// GoogleMobileAdsClientFactory (src/GoogleMobileAds), whose DummyClient serves no ad; showing or
// hiding an ad prints a line.
using System.Collections.Generic;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public readonly int width, height;

		public AdSize(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public static readonly AdSize Banner = new AdSize(320, 50);
	}

	public class AdRequest
	{
		public readonly List<string> testDevices = new List<string>();

		public class Builder
		{
			readonly AdRequest request = new AdRequest();

			public Builder AddTestDevice(string deviceId)
			{
				request.testDevices.Add(deviceId);
				return this;
			}

			public AdRequest Build()
			{
				// Build hands back the same request every time, so devices added after Build
				// change it; the plug-in's Build makes a new AdRequest.
				return request;
			}
		}
	}

	public class BannerView
	{
		readonly IGoogleMobileAdsBannerClient client;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.position = position;
			client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsBannerClient(null);
			client.CreateBannerView(adUnitId, adSize, position);
		}

		public void LoadAd(AdRequest request)
		{
			client.LoadAd(request);
		}

		public void Show()
		{
			Host.Print("ad: banner shown at " + position);
			client.ShowBannerView();
		}

		public void Hide()
		{
			Host.Print("ad: banner hidden at " + position);
			client.HideBannerView();
		}
	}

	public class InterstitialAd
	{
		readonly IGoogleMobileAdsInterstitialClient client;

		public InterstitialAd(string adUnitId)
		{
			client = GoogleMobileAdsClientFactory.GetGoogleMobileAdsInterstitialClient(null);
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request)
		{
			client.LoadAd(request);
		}

		public bool IsLoaded()
		{
			return client.IsLoaded();
		}

		public void Show()
		{
			Host.Print("ad: interstitial shown");
			client.ShowInterstitial();
		}

		public void Destroy()
		{
			client.DestroyInterstitial();
		}
	}
}
