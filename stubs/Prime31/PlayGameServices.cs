// Stand-in for Prime31's Google Play Game Services plugin (PlayGameServices, GPGManager events):
// sign-in, sign-out, achievements and leaderboards kept in memory; each call prints. Events come on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;
		public static event Action userSignedOutEvent;

		internal static void Authenticated (string playerId) { EngineHost.Post (() => { if (authenticationSucceededEvent != null) authenticationSucceededEvent (playerId); }); }
		internal static void SignedOut () { EngineHost.Post (() => { if (userSignedOutEvent != null) userSignedOutEvent (); }); }
	}

	public class PlayGameServices
	{
		static string playerId;
		static readonly List<string> unlockedAchievements = new List<string> ();
		static readonly Dictionary<string, long> leaderboardScores = new Dictionary<string, long> ();	// best score per leaderboard

		internal static void Reset ()	// a new world: signed out, nothing unlocked or submitted
		{
			playerId = null;
			unlockedAchievements.Clear ();
			leaderboardScores.Clear ();
		}

		public static bool isSignedIn ()
		{
			return playerId != null;
		}

		public static void authenticate ()
		{
			playerId = "g" + (Guid.NewGuid ().GetHashCode () & 0x7fffffff);
			Debug.Log ("PlayGameServices.authenticate: signed in as " + playerId);
			GPGManager.Authenticated (playerId);
		}

		public static void signOut ()
		{
			Debug.Log ("PlayGameServices.signOut " + playerId);
			playerId = null;
			GPGManager.SignedOut ();
		}

		public static void unlockAchievement (string achievementId, bool showsCompletionNotification = true)
		{
			Debug.Log ("PlayGameServices.unlockAchievement " + achievementId + (isSignedIn () ? "" : ": not signed in"));
			if (isSignedIn () && !unlockedAchievements.Contains (achievementId)) unlockedAchievements.Add (achievementId);
		}

		public static void showAchievements ()
		{
			Debug.Log ("PlayGameServices.showAchievements: " + (isSignedIn () ? "unlocked [" + string.Join (", ", unlockedAchievements) + "]" : "not signed in"));
		}

		public static void submitScore (string leaderboardId, long score)
		{
			Debug.Log ("PlayGameServices.submitScore " + leaderboardId + " " + score + (isSignedIn () ? "" : ": not signed in"));
			long best;
			if (isSignedIn () && (!leaderboardScores.TryGetValue (leaderboardId, out best) || score > best)) leaderboardScores [leaderboardId] = score;
		}

		public static void showLeaderboard (string leaderboardId)
		{
			long best;
			Debug.Log ("PlayGameServices.showLeaderboard " + leaderboardId + ": " + (!isSignedIn () ? "not signed in" : leaderboardScores.TryGetValue (leaderboardId, out best) ? "best " + best : "no score"));
		}
	}
}
