// Stand-in for Google Play Games (GooglePlayGames): a plain sign-in stand-in whose local user is always signed
// in, and leaderboards kept in memory, with only the members src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();
		static PlayGamesPlatform instance;
		public static bool DebugLogEnabled;

		public static void InitializeInstance(PlayGamesClientConfiguration configuration) => instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate()
		{
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser => this;

		/// <summary>
		/// Always reports success without any sign-in, unlike Google Play Games, where
		/// authentication can fail or be cancelled.
		/// </summary>
		public void Authenticate(Action<bool> callback) => callback(true);

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!boards.ContainsKey(board)) boards[board] = new List<long>();
			boards[board].Add(score);
			callback(true);
		}

		public void ShowLeaderboardUI(string board)
		{
			var scores = boards.TryGetValue(board, out var list) ? list.OrderByDescending(s => s) : Enumerable.Empty<long>();
			Debug.Log("leaderboard " + board + ": " + string.Join(", ", scores));
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
		}
	}

	public interface OnStateLoadedListener { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
	public class TurnBasedMatch { }
}
