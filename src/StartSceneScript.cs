/*
 * Runs a two-stage splash screen and then loads the menu scene asynchronously. Start loads saved
 * user data and starts ad services only when ad removal has not been bought. It also starts
 * billing and game-service sign-in, and matches the screen to the device's landscape side. Update
 * counts time. After timeDelay seconds it swaps the first logo and background for the second logo
 * and the loading panel. After a further secondTimeDelay seconds it starts the menu load. Items
 * are shown and hidden by shifting them 10000 units along x rather than by disabling them.
 */
using UnityEngine;

public class StartSceneScript : MonoBehaviour {
	public Transform fendaRoLogo;
	public Transform fendaRoBackground;
	
	public Transform tgLogo;
	
	public Transform loadingPanelParent;
	private bool loadingScene = false;
	
	/// <summary>
	/// With these values the menu load starts about 2.2 + 1.2 = 3.4 seconds after the first frame,
	/// because the second timer only begins counting once the first has expired.
	/// </summary>
	float timeDelay = 2.2f;
	float secondTimeDelay = 1.2f;
	
	float timePass = 0.0f;
	float secondTimePass = 0.0f;
	
	private bool secondSplash = false;
	
	private const string GoogleIAPKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	
	
	// loading
	public Transform splashTransform;
	
	private bool showLoadingMenu = false;
	/// <summary>
	/// Starting at 0.2 makes the first text change come 0.2 s after the loading panel appears,
	/// instead of a full 0.4 s.
	/// </summary>
	float animateTimer = 0.2f;
	float animateDelay = 0.4f;
	int dotCount = 0;
	/// <summary>
	/// This text is shown only until the first tick, after which the cycle runs two, three and four
	/// dots, then none, and repeats.
	/// </summary>
	string loadText = "Loading.";
	TextMesh loadingTextMesh;
	public Transform loadingPanel3DText;
	

	
	private bool firstLoad = true;
	
	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;
		
		// UpdateLoadingMenu writes to this mesh every frame after the swap, so loadingPanel3DText
		// must be assigned and carry a TextMesh.
		loadingTextMesh = (TextMesh) loadingPanel3DText.GetComponent("TextMesh");
		
		ShowItem(fendaRoLogo);
		HideItem(tgLogo);
		HideItem(loadingPanelParent);
		
		// load data
		GlobalSettings.LoadLevelSelectUserData();
		
		// This relies on the user data loaded just above to know whether ad removal was bought.
		if(!GlobalSettings.purchasedRemoveAds)
		{
			AdHelper.RegisterEventHandlers();
			Supersonic.Agent.start();
		
			Supersonic.Agent.initInterstitial(AdHelper.SupersonicAppkey, SystemInfo.deviceUniqueIdentifier);
			Supersonic.Agent.initRewardedVideo(AdHelper.SupersonicAppkey, SystemInfo.deviceUniqueIdentifier);
		}
		
		// iab and gc
		Prime31.GoogleIAB.init(GoogleIAPKey);
		Prime31.PlayGameServices.authenticate();
		
		GlobalSettings.PurchaseRace();
		GlobalSettings.PurchaseSkater();
		GlobalSettings.PurchaseUnlockAll();
		
		Debug.Log("INIT IN START SCRIPT HERE");
		
		ShowItem(fendaRoLogo);
		
		// Only the two landscape readings change the screen orientation, and any other device
		// reading leaves the current setting.
		DeviceOrientation orientation = Input.deviceOrientation;
		if(orientation == DeviceOrientation.LandscapeLeft)
		{
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
		
		else if(orientation == DeviceOrientation.LandscapeRight)
		{
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}
		
	}
	
	void ScaleSplashImage()
	{
		if(GlobalSettings.ipadVersion)
		{
			splashTransform.localScale = new Vector3(0.98f * (splashTransform.localScale.x), 
				splashTransform.localScale.y, splashTransform.localScale.z * 1.00f);
			splashTransform.position = new Vector3(splashTransform.position.x + 16, splashTransform.position.y, splashTransform.position.z);
		}
	}
	
	void Update () 
	{
		// Runs on the first frame only and repeats the game-service sign-in unless lite mode is
		// on.
		if(firstLoad)
		{
			// try to authenticate for achievements
			if(!GlobalSettings.liteMode)
			{
				GlobalSettings.triedToAuthenticateAlready = true;
				Prime31.PlayGameServices.authenticate();
			}
			
			firstLoad = false;
		}
		
		timePass += Time.deltaTime;
		
		if(timePass >= timeDelay)
		{
			if(!secondSplash)
			{
				HideItem(fendaRoLogo);
				HideItem(fendaRoBackground);
				ShowItem(tgLogo);
				ShowItem(loadingPanelParent);	
				secondSplash = true;
			}
			
			secondTimePass += Time.deltaTime;
			if(secondTimePass > secondTimeDelay)
			{
				// The flag makes the async load be issued once, even though this branch runs on
				// every later frame.
				if(!loadingScene)
				{
				loadingScene = true;
			
				Application.LoadLevelAsync(GlobalSettings.SCENE_MENU_A);
				}
			}
		}
		
		if(secondSplash)
		{
			UpdateLoadingMenu();
		}
	}
	
	void UpdateLoadingMenu()
	{
		animateTimer += Time.deltaTime;
		if(animateTimer > animateDelay)
		{
			dotCount += 1;
			if(dotCount == 1)
			{
				loadText = "Loading..";
			}
			else if(dotCount == 2)
			{
				loadText = "Loading...";
			}
			else if(dotCount == 3)
			{
				loadText = "Loading....";
			}
			else if(dotCount == 4)
			{
				loadText = "Loading";
				dotCount = 0;
			}
			
			animateTimer = 0;
		}
		
		loadingTextMesh.text = loadText;
	
	}
	
	void HideItem(Transform theItem)
	{
		// Anything left of x = -100 counts as hidden, so a second call does not shift the item
		// again. For example, x = 5 becomes -9995 and stays there.
		if(theItem.position.x > -100)
		{
			theItem.position = new Vector3(theItem.position.x - 10000, theItem.position.y, theItem.position.z);
		}
	}
	
	void ShowItem(Transform theItem)
	{
		// Reverses HideItem, so x = -9995 returns to 5, and an item already right of -100 is left
		// where it is.
		if(theItem.position.x < -100)
		{
			theItem.position = new Vector3(theItem.position.x + 10000, theItem.position.y, theItem.position.z);
		}
	}
}
