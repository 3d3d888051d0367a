// Stand-in for Google Play Games and Unity's Social API (sign-in, achievements, leaderboards): no
// service is reached. Activate makes it the active platform; sign-in succeeds while the device has a
// network; while signed in and online, scores and achievement progress are kept in memory and
// printed, and the leaderboard shows its best score. The Play Games types that the game only names
// are empty.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
	public class LocalUser
	{
		public bool authenticated;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = Social.active && Engine.network;
			Console.WriteLine(authenticated ? "[play games] signed in" : "[play games] sign-in failed");
			callback(authenticated);
		}
	}

	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
		internal static bool active;
		internal static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

		internal static bool Online
		{
			get { return localUser.authenticated && Engine.network; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (Online)
			{
				bestScores[board] = Math.Max(score, bestScores.GetValueOrDefault(board));
				Console.WriteLine("[play games] score " + score + " on " + board);
			}
			callback(Online);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (Online)
				Console.WriteLine("[play games] achievement " + achievementID + " at " + progress + "%");
			callback(Online);
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder RequireGooglePlus()
			{
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}

	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
		}

		public static void Activate()
		{
			Social.active = true;
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			if (Social.Online)
				Console.WriteLine("[play games] leaderboard " + leaderboardId + ": best " + Social.bestScores.GetValueOrDefault(leaderboardId));
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes
	{
	}

	public class PlayerStats
	{
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration
	{
	}
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}

	public class PendingResult<R>
	{
	}

	public class GoogleApiClient
	{
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject
	{
	}
}
