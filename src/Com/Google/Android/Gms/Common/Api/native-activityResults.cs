/*
 * Declares C# interfaces mirroring Android Play services types: a Result that exposes a Status, a
 * callback typed to such a result, and player statistics that Stats.loadPlayerStats hands back
 * through a PendingResult.
 */
using GooglePlayGames;
using Com.Google.Android.Gms.Common.Api;
using GooglePlayGames.BasicApi;


namespace Com.Google.Android.Gms.Common.Api
{ 
	public interface Result
	{
		Status getStatus();
	}

	/// <summary>
	/// The constraint R : Result guarantees every value passed to onResult can report its Status.
	/// </summary>
	public interface ResultCallback<R> where R : Result
	{
		void onResult(R arg_Result_1);
	}

}
namespace Com.Google.Android.Gms.Games.Stats {
	public interface PlayerStats
	{
		float getAverageSessionLength();
		float getChurnProbability();
		int getDaysSinceLastPlayed();
		int getNumberOfPurchases();
		int getNumberOfSessions();
		float getSessionPercentile();
		float getSpendPercentile();
		float getSpendProbability();
	}

	public interface Stats {
		PendingResult<Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats (GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}

	public interface Stats_LoadPlayerStatsResult : Result
	{
		PlayerStats getPlayerStats ();
	}

}
