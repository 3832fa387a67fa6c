// Stand-in for the Google Play Games plugin's social platform: it signs the local user in at once, keeps the
// best score of each leaderboard and the progress of each achievement reported to it, prints a line for each, and
// its leaderboard and achievements screens print what it holds.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		bool signedIn;
		Dictionary<string, long> scores = new Dictionary<string, long>();
		Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static PlayGamesPlatform Activate() {
			if (!(Social.Active is PlayGamesPlatform))
				Social.Active = new PlayGamesPlatform();
			return (PlayGamesPlatform)Social.Active;
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback) {
			signedIn = true;
			Console.WriteLine("Play Games: signed in");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			if (signedIn) {
				scores[board] = Math.Max(score, scores.GetValueOrDefault(board));
				Console.WriteLine("Play Games: score " + score + " reported to " + board);
			}
			callback?.Invoke(signedIn);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if (signedIn) {
				achievements[achievementID] = Math.Max(progress, achievements.GetValueOrDefault(achievementID));
				Console.WriteLine("Play Games: achievement " + achievementID + " at " + progress + "%");
			}
			callback?.Invoke(signedIn);
		}

		public void ShowLeaderboardUI() {
			Console.WriteLine("Play Games leaderboards: " + (scores.Count == 0 ? "no score" : string.Join(", ", scores)));
		}

		public void ShowAchievementsUI() {
			Console.WriteLine("Play Games achievements: " + (achievements.Count == 0 ? "none" : string.Join(", ", achievements)));
		}
	}
}
