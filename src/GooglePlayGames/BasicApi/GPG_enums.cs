namespace GooglePlayGames.BasicApi
{
	// Data sources that can be used when loading game metadata.
	// This specifies how to source the data when loading it.
	public enum DataSource
	{
		/// <summary>
		/// Values are set explicitly so they stay fixed if members are reordered.
		/// ReadCacheOrNetwork is the default value.
		/// </summary>
		ReadCacheOrNetwork = 0,
		ReadNetworkOnly = 1,
	}
}

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Gender values to be used with AdMob.
	/// </summary>
	public enum Gender { Unknown, Male, Female }

	/// <summary>
	/// The location of an AdView.
	/// </summary>
	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight }

	/// <summary>
	/// Native ad type.
	/// </summary>
	public enum NativeAdType { CustomTemplate }
	
	/// <summary>
	/// Failure is 0, so an unset resolution reads as a failure.
	/// </summary>
	public enum PurchaseResolutionType
	{
		Failure,
		Success,
		Cancelled,
		InvalidProduct
	}
	
	
	/// <summary>
	/// A handler supplies the Android key, checks SKUs and finishes completed purchases.
	/// </summary>
	public interface IDefaultInAppPurchaseProcessor
	{
		string AndroidPublicKey { get; }
		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
		bool IsValidPurchase(string sku);
	}
	
	public interface IInAppPurchaseResult
	{
		string ProductId { get; }
		void FinishPurchase();
	}
	
	public interface ICustomInAppPurchaseProcessor
	{
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}
	
	public interface ICustomInAppPurchase
	{
		string ProductId { get; }
		void RecordResolution(PurchaseResolutionType resolution);
	}
}
