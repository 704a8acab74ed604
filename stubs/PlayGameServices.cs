// Stand-in for the Google Play Games plug-in: no service is reached. Sign-in always succeeds; scores (the best
// per board) and unlocked achievements are kept here, and the show calls log them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PlayGameServices
{
	public static bool signedIn;
	public static Dictionary<string, long> bestScores = new Dictionary<string, long>();
	public static HashSet<string> achievements = new HashSet<string>();

	public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews) { }

	public static bool isSignedIn() { return signedIn; }

	public static void authenticate()
	{
		signedIn = true;
		Debug.Log("signed in");
		GPGManager.signIn("player");
	}

	public static void submitScore(string leaderboardId, long score)
	{
		long best;
		if (!bestScores.TryGetValue(leaderboardId, out best) || score > best)
			bestScores[leaderboardId] = score;
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		achievements.Add(achievementId);
	}

	public static void showLeaderboard(string leaderboardId)
	{
		long best;
		bestScores.TryGetValue(leaderboardId, out best);
		Debug.Log("leaderboard " + leaderboardId + ": best " + best);
	}

	public static void showAchievements()
	{
		Debug.Log("achievements: " + string.Join(", ", achievements));
	}
}

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;

	internal static void signIn(string playerId)
	{
		if (authenticationSucceededEvent != null)
			authenticationSucceededEvent(playerId);
	}
}
