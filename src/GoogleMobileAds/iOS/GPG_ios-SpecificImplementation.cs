using System;
using GoogleMobileAds.iOS;
using GoogleMobileAds.Common;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.iOS
{
	/// <summary>
	/// Each flag names one native ad kind. As a struct it is copied on assignment, so edits to a
	/// copy leave the original unchanged.
	/// </summary>
	public struct NativeAdTypes
	{
		public bool CustomTemplateAd;
		public bool AppInstallAd, ContentAd;
	}
}

namespace GooglePlayGames
{
	// A delegate that is called when the progress of an achievement has been
	// recorded.  If there was an error, the callback receives false.
	// The string parameter is the achievement ID code, and the second
	// is the progress made so far.

	internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);


	// The client side interface for the android native plugin.
	internal interface IClientImpl
	{
		/// <summary>
		/// Native Play Games client: builds the platform configuration, token clients and
		/// player-stats requests.
		/// </summary>
		GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();

		TokenClient CreateTokenClient(string playerId, bool reset);

		/// <summary>
		/// Stats come back only through the callback, together with a status code.
		/// </summary>
		void GetPlayerStats(
			System.IntPtr apiClientPtr,
			System.Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats>
		callback);
	}

	// This is the client interface for getting and managing auth tokens that
	// can be used directly when setting up OAuth credentials for web services.
	internal interface TokenClient
	{
		// Gets the email address of the user currently logged in on the device.
		string GetEmail();

		// Gets the email address of the user currently logged in on the device.
		void GetEmail(System.Action<GooglePlayGames.BasicApi.CommonStatusCodes, string> callback);

		// Retrieves the OAuth 2.0 access token which can be used to access
		// Google services on behalf of the player, with the scopes specified
		// on the PlayGamesClientConfiguration.
		string GetAccessToken();

		/// <summary>
		/// The ID token arrives through the callback rather than as a return value.
		/// </summary>
		void GetIdToken(
			string serverClientId,
			System.Action<string> idTokenCallback);

		void SetRationale(string rationale);
	}

}
