/*
 * Keeps one ad manager alive across scenes and, when the first instance starts, sets up an AdMob
 * bottom banner, an AdMob interstitial and Unity Ads. Other scripts call its static methods to
 * show ads. Rewarded video reports its outcome through a callback: 0 finished, 1 failed or
 * skipped, 2 not ready. ShowInterstitial uses AMInstance and interstitial, so Start must have run
 * on the kept instance first.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;


public class AdManagerScript : MonoBehaviour
{
	public delegate void Callback<T>(T value);

	private string adUnitIdInterstitial = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	private string adUnitIdBanner = "YOUR_ADMOB_BANNER_UNIT_ID";

	static InterstitialAd interstitial;

	/// <summary>
	/// The first instance to start is kept; any later copy destroys itself, so ads are set up only
	/// once.
	/// </summary>
	static AdManagerScript AMInstance;

	string AdId = "YOUR_UNITY_ADS_GAME_ID";


	void Start()
	{
		//Keep alive
		if (AMInstance == null)
		{
			AMInstance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
			return;
		}

		// The interstitial must exist before RequestInterstitial, which loads an ad into it.
		interstitial = new InterstitialAd(adUnitIdInterstitial);

		RequestBanner();
		RequestInterstitial();

		Advertisement.Initialize(AdId, false);
	}

	//For AdMob Ads
	void RequestBanner()
	{
		BannerView bv = new BannerView(adUnitIdBanner, AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bv.LoadAd(request);
	}

	void RequestInterstitial()
	{
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	public static void ShowInterstitial()
	{
		// If no interstitial has loaded yet, the call does nothing and starts no new load.
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			// An interstitial shows once, so a new one is loaded for the next call.
			interstitial = new InterstitialAd(AMInstance.adUnitIdInterstitial);
			AMInstance.RequestInterstitial();
		}
	} 

	//For Unity Ads

	public static void PlayUnityRewardedVideoAd(Callback<int> onVideoPlayed)
	{
		string zone = "rewardedVideo";
		if (Advertisement.IsReady(zone))
		{
			// resultCallback runs when the ad ends, so onVideoPlayed can be invoked after this
			// method has returned.
			Advertisement.Show(zone, new ShowOptions()
			{
				resultCallback = result =>
				{      
					if (result == ShowResult.Finished)
					{
						onVideoPlayed.Invoke(0);
					}
					else if (result == ShowResult.Failed)
					{
						onVideoPlayed.Invoke(1);
					}
					else if (result == ShowResult.Skipped)
					{
						onVideoPlayed.Invoke(1);
					}
				}
            });
		}
		else
		{
			// The not-ready result 2 is reported at once; ContinueScript and HomeManager show a
			// no-internet warning on it.
			onVideoPlayed.Invoke(2);
		}
	}

	/// <summary>
	/// Plays a video with no reward and no callback, and does nothing if the zone is not ready.
	/// </summary>
	public static void PlayUnityVideoAd()
	{
		string zone = "video";
		if (Advertisement.IsReady(zone))
		{
			Advertisement.Show(zone);
		}
	}
}
