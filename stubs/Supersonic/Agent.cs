// A plain stand-in for the Supersonic ad plug-in: an ad is always ready; showing one prints it, and on the next frame, as the plug-in's events come, it reports the ad closed (a rewarded video as watched to the end).
using System;
using UnityEngine;

namespace Supersonic
{
	public static class Agent
	{
		public static event Action onInterstitialAdClosedEvent;
		public static event Action onRewardedVideoAdRewardedEvent;

		public static void start() {}
		public static void initInterstitial(string appKey, string userId) {}
		public static void initRewardedVideo(string appKey, string userId) {}
		public static void loadInterstitial() {}
		public static void onPause() {}
		public static void onResume() {}

		public static bool isInterstitialReady()
		{
			return true;
		}

		public static bool isRewardedVideoAvailable()
		{
			return true;
		}

		public static void showInterstitial()
		{
			Engine.Log.WriteLine("Supersonic: interstitial shown and closed");
			Later(() => { if(onInterstitialAdClosedEvent != null) onInterstitialAdClosedEvent(); });
		}

		public static void showRewardedVideo()
		{
			Engine.Log.WriteLine("Supersonic: rewarded video shown and watched to the end");
			Later(() => { if(onRewardedVideoAdRewardedEvent != null) onRewardedVideoAdRewardedEvent(); });
		}

		static void Later(Action report)
		{
			GameObject obj = new GameObject("SupersonicEvents");
			((AgentEvents)obj.AddComponent(typeof(AgentEvents))).report = report;
			UnityEngine.Object.DontDestroyOnLoad(obj);
		}
	}

	// Delivers one report in the frame after the show, as the plug-in's event object does, then goes.
	public class AgentEvents : MonoBehaviour
	{
		internal Action report;

		void Update()
		{
			Destroy(gameObject);
			report();
		}
	}
}
