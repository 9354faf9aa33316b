// Stand-in for the App42 cloud SDK (com.shephertz.app42.paas.sdk.csharp): a small working replacement of its
// score board service, kept in memory, with only the members src/ calls. Callbacks are answered at once.
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.shephertz.app42.paas.sdk.csharp
{
	public interface App42CallBack
	{
		void OnSuccess(object response);
		void OnException(Exception e);
	}

	public static class App42API
	{
		public static void Initialize(string apiKey, string secretKey) { }
		public static game.GameService BuildGameService() => new game.GameService();
		public static game.ScoreBoardService BuildScoreBoardService() => new game.ScoreBoardService();
		public static game.ScoreService BuildScoreService() => new game.ScoreService();
	}

	public static class App42Log
	{
		public static void SetDebug(bool debug) { }
		public static void Console(string message) => System.Console.WriteLine(message);
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.game
{
	public class GameService { }
	public class ScoreService { }

	public class Game
	{
		readonly string name;
		readonly IList<Score> scores;

		internal Game(string name, IList<Score> scores) { this.name = name; this.scores = scores; }

		public string GetName() => name;
		public IList<Score> GetScoreList() => scores;

		public class Score
		{
			internal string game, userName;
			internal double value;
			public string GetUserName() => userName;
		}
	}

	public class ScoreBoardService
	{
		static readonly List<Game.Score> saved = new List<Game.Score>();

		public void SaveUserScore(string gameName, string userName, double score, App42CallBack callBack)
		{
			var entry = new Game.Score { game = gameName, userName = userName, value = score };
			saved.Add(entry);
			callBack.OnSuccess(new Game(gameName, new List<Game.Score> { entry }));
		}

		/// <summary>The game's max highest scores, highest first, equal ones in the order saved.</summary>
		public void GetTopNRankers(string gameName, int max, App42CallBack callBack)
		{
			var top = saved.Where(s => s.game == gameName).OrderByDescending(s => s.value).Take(max).ToList();
			if (top.Count == 0) callBack.OnException(new Exception("no scores for the game " + gameName));
			else callBack.OnSuccess(new Game(gameName, top));
		}
	}
}
