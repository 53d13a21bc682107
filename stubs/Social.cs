// Stand-in for Unity's Social API and the sign-in and leaderboard service behind it: the local user
// signs in under the name the host was started with, and boards live in memory for the run.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		// The name to sign in under (--user); none makes sign-in fail.
		public static string userName;

		static LocalUser user = new LocalUser();

		// Each board's best score for each user, by board id.
		static Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();

		public static ILocalUser localUser
		{
			get { return user; }
		}

		public static void Reset()
		{
			userName = null;
			user = new LocalUser();
			boards.Clear();
		}

		public static ILeaderboard CreateLeaderboard()
		{
			return new Leaderboard();
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!user.authenticated)
			{
				callback(false);
				return;
			}
			if (!boards.ContainsKey(board))
			{
				boards[board] = new Dictionary<string, long>();
			}
			if (!boards[board].TryGetValue(user.id, out long best) || score > best)
			{
				boards[board][user.id] = score;
			}
			callback(true);
		}

		/// <summary>
		/// Writes every board's entries to the console, while Unity shows the platform's own
		/// leaderboard view.
		/// </summary>
		public static void ShowLeaderboardUI()
		{
			if (!user.authenticated)
			{
				Console.WriteLine("Leaderboard: nobody is signed in");
				return;
			}
			Console.WriteLine("Leaderboard:");
			foreach (KeyValuePair<string, Dictionary<string, long>> board in boards)
			{
				foreach (KeyValuePair<string, long> entry in board.Value)
				{
					Console.WriteLine("  " + board.Key + ": " + entry.Key + " " + entry.Value);
				}
			}
		}

		class LocalUser : ILocalUser
		{
			internal bool authenticated;

			public string id { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = !string.IsNullOrEmpty(userName);
				id = userName;
				callback(authenticated);
			}
		}

		class Score : IScore
		{
			public long value { get; set; }

			public string userID { get; set; }
		}

		class Leaderboard : ILeaderboard
		{
			public string id { get; set; }

			public IScore[] scores { get; private set; }

			public void LoadScores(Action<bool> callback)
			{
				List<IScore> loaded = new List<IScore>();
				if (boards.TryGetValue(id, out Dictionary<string, long> entries))
				{
					foreach (KeyValuePair<string, long> entry in entries)
					{
						loaded.Add(new Score { value = entry.Value, userID = entry.Key });
					}
				}
				scores = loaded.ToArray();
				callback(true);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
	}

	public interface IScore
	{
		long value { get; }

		string userID { get; }
	}

	public interface ILeaderboard
	{
		string id { get; set; }

		IScore[] scores { get; }

		void LoadScores(Action<bool> callback);
	}
}
