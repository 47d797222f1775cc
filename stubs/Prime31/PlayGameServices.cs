// A plain stand-in for the Prime31 Play Games sign-in plug-in: it signs the player in when asked, prints and records what it is asked to show, and records the achievements reported.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public static class PlayGameServices
	{
		static bool signedIn;

		// What it was asked to show, in order ("leaderboard NAME", "achievements").
		public static List<string> shown = new List<string>();

		// The achievements it was told were unlocked.
		public static List<string> unlockedAchievements = new List<string>();

		// Test-only: a test sets this to make sign-in fail; nothing in the game or the host sets it.
		public static bool failSignIn;

		public static void authenticate()
		{
			signedIn = !failSignIn;
			if(signedIn)
				GPGManager.RaiseAuthentication(true, "player");
			else
				GPGManager.RaiseAuthentication(false, "sign-in failed");
		}

		public static bool isSignedIn()
		{
			return signedIn;
		}

		public static void showLeaderboard(string leaderboardId)
		{
			Show("leaderboard " + leaderboardId);
		}

		public static void showAchievements()
		{
			Show("achievements");
		}

		public static void unlockAchievement(string achievementId)
		{
			unlockedAchievements.Add(achievementId);
		}

		static void Show(string what)
		{
			shown.Add(what);
			UnityEngine.Engine.Log.WriteLine("PlayGameServices: show " + what);
		}
	}

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;

		internal static void RaiseAuthentication(bool succeeded, string text)
		{
			Action<string> handler = succeeded ? authenticationSucceededEvent : authenticationFailedEvent;
			if(handler != null)
				handler(text);
		}
	}
}
