// A plain stand-in for the Prime31 Play Games sign-in plug-in: it signs the player in when asked and prints what it is asked to show.
using System;

namespace Prime31
{
	public static class PlayGameServices
	{
		static bool signedIn;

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
		}

		static void Show(string what)
		{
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
