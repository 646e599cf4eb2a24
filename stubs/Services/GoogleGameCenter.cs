// Stand-in for the game's Google Play Games wrapper (sign-in, leaderboards, achievements). There is
// no Play Games account here: signing in always succeeds, and the best score per leaderboard, the
// unlocked achievements and the leaderboards opened are kept in memory.
using System.Collections.Generic;
using UnityEngine;

public class GoogleGameCenter
{
	static bool signedIn;

	public static Dictionary<string, long> scores = new Dictionary<string, long>();
	public static List<string> achievementsUnlocked = new List<string>();
	public static List<string> leaderboardsShown = new List<string>();

	public static bool isSignedIn()
	{
		return signedIn;
	}

	public static void beginSignIn()
	{
		signedIn = true;
		Debug.Log("GoogleGameCenter: signed in");
	}

	public static void signOut()
	{
		signedIn = false;
		Debug.Log("GoogleGameCenter: signed out");
	}

	public static void showLeaderboard(string id)
	{
		leaderboardsShown.Add(id);
	}

	public static void unlockAchievement(string id)
	{
		if (!achievementsUnlocked.Contains(id))
		{
			achievementsUnlocked.Add(id);
		}
	}

	public static void SubmitScore(string id, long score)
	{
		long best;
		if (!scores.TryGetValue(id, out best) || score > best)
		{
			scores[id] = score;
		}
	}
}
