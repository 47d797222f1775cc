/// <summary>
/// Joins the game to the Supersonic ad agent: interstitials between menus and the rewarded video
/// that continues a game.
/// </summary>
public static class AdHelper
{
	public const string SupersonicAppkey = "YOUR_SUPERSONIC_APP_KEY";

	// Set by the caller that shows a rewarded video; runs when the video was watched to the end.
	public static System.Action OnRewardedVideoFinish;

	public static void RegisterEventHandlers()
	{
		Supersonic.Agent.onInterstitialAdClosedEvent += InterstitialAdClosed;
		Supersonic.Agent.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewarded;
	}

	public static bool SupersonicCacheAvailable(bool interstitial)
	{
		if(interstitial)
			return Supersonic.Agent.isInterstitialReady();
		return Supersonic.Agent.isRewardedVideoAvailable();
	}

	public static void ShowSupersonicInterstitial()
	{
		Supersonic.Agent.showInterstitial();
	}

	public static void ShowRewardedVideo()
	{
		Supersonic.Agent.showRewardedVideo();
	}

	static void InterstitialAdClosed()
	{
		// The next interstitial is cached as soon as this one is gone.
		Supersonic.Agent.loadInterstitial();
	}

	static void RewardedVideoAdRewarded()
	{
		if(OnRewardedVideoFinish != null)
			OnRewardedVideoFinish();
	}
}
