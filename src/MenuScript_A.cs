/*
 * Runs the menu scene. At start it builds the extras and location-panel sprites in code, then each
 * frame it polls touch or mouse input, raycasts it against menu transforms and turns hits into
 * button IDs that are acted on once the press is released. Menus are switched by enabling one
 * camera at a time, and items are shown or hidden by shifting them far along x. The location menu
 * is a horizontal strip of five panels that the camera is dragged across and snaps to. Purchase
 * and sign-in results arrive through static billing and game-services events, and scene changes go
 * through an in-scene loading animation that stops all other input.
 */
using UnityEngine;
using System;

public class MenuScript_A : MonoBehaviour {
#region singular game objects
	/// <summary>
	/// Scene objects wired in the inspector. Apart from calls through HideGUIButton and
	/// ShowGUIButton, which skip null, the code reads these without null checks, so each one it
	/// touches must be assigned.
	/// </summary>
	public Transform 				LITE_congratulationsUNLOCKED;
	public Material 				mainMenuBackgroundMaterialNonRetina;
	public GameObject 				soundCongratulations;	
	public Transform				mainMenuFREECaption3DText;
	/// <summary>
	/// One camera per menu. SetMenuMode enables exactly one of these five and records it in
	/// currentCam.
	/// </summary>
	public Camera 					mainMenuCamera;
	public Camera					locationMenuCamera;
	public Camera					settingsMenuCamera;
	public Camera 					extrasMenuCamera;
	public Camera 					upgradeMenuCamera;
	/// <summary>
	/// Spinner shown while a game-services sign-in is in progress. Update rotates it every frame
	/// whether it is shown or not.
	/// </summary>
	public Transform				mainMenuHourglass;
	public Transform				changeRideParent;
	public Transform 				mainMenuBUYNOW;
	public Transform				buyNowBack;
	public Transform				buyNowGetItHere;
	public Transform				loadingBackground;
	public Transform				loadingHourglass;
	public Transform				loadingText;
	/// <summary>
	/// Start writes the total score here, and DebugLog appends to or replaces its text.
	/// </summary>
	public GUIText					debugText;
	public Transform				extrasBackground;
	public Transform				extrasBackButton;
	public Transform				settingsMusicButton;
	public Transform				settingsInfoButton;
	public Transform				settingsOnOffSoundButton;
	public Transform				settingsOnOffScreamButton;
	public Transform				settingsOnOffControlsButton;	
	public Transform				settingsBackground;
	public Transform				settingsTitle;
	public Transform				settingsBackButton;
	public Transform 				settingsInAppButton;
	public Transform				settingsControlsPanelAuto;
	public Transform				settingsControlsPanelManual;
	public Transform				settingsChooseBackPanel;
	public Transform				settingsChooseSkater;
	public Transform				settingsChooseBMX;
	/// <summary>
	/// PopulateSettingsMenu and taps in the settings menu swap these onto the sound, scream and
	/// controls toggles to show each toggle's current state.
	/// </summary>
	public Material 				onButtonMaterial;
	public Material 				offButtonMaterial;
	public Material 				manualButtonOnMaterial;
	public Material 				manualButtonOffMaterial;
	public Material 				autoButtonOnMaterial;
	public Material 				autoButtonOffMaterial;
	public Transform 				mainMenuOptionsButton;		
	public Transform 				mainMenuLeaderboardButton;
	public Transform 				mainMenuAchievementsButton;
	public Transform 				mainMenuPlayButton;
	public Transform 				mainMenuMoreGamesButton;
	public Transform 				mainMenuGetSkaterButton;		
	public Transform 				mainMenuVideoLink;
    public Transform                mainMenuNoAds;
	public Transform 				mainMenuBackground;
	public Transform 				locationMenuHourglass;
	public Transform 				locationMenuBackground;	
	public Transform 				locationMenuBackButton;
	public Transform                locationMenuPanel5InApp;
	/// <summary>
	/// Page dots under the location strip. SetLocationDotPosition moves locationMenuSelectedDot
	/// onto the dot for the current panel, keeping the selected dot's own z.
	/// </summary>
	public Transform 				locationMenuDot1;		
	public Transform				locationMenuDot2;
	public Transform				locationMenuDot3;
	public Transform				locationMenuDot4;
	public Transform				locationMenuDot5;	
	public Transform				locationMenuSelectedDot;
	/// <summary>
	/// PopulateLocationPanelTexts fills these text meshes with completed-out-of-total counts and
	/// achievement percentages.
	/// </summary>
	public Transform				locationMenuPanelLevelsUnlocked1;
	public Transform				locationMenuPanelLevelsUnlocked2;
	public Transform				locationMenuPanelLevelsUnlocked3;
	public Transform				locationMenuPanelLevelsUnlocked4;
	public Transform				locationMenuPanelRacesUnlocked5;
	public Transform				locationMenuPanelAchievements1;
	public Transform				locationMenuPanelAchievements2;
	public Transform				locationMenuPanelAchievements3;
	public Transform				locationMenuPanelAchievements4;
	public GameObject 				soundButtonPress;
	public GameObject 				soundSwitch;
	public GameObject				soundMenuMusic;
#endregion
#region common variables
	/// <summary>
	/// Set when the location back button is hit, so touch swipes stop being processed. SetMenuMode
	/// clears it on every call.
	/// </summary>
	private bool 					locationBackButtonPressed = false;
	/// <summary>
	/// Tint applied to a pressed button's material, and ResetButtonColours restores white. Reading
	/// Renderer.material gives each renderer its own material instance, so the tint changes only
	/// that button.
	/// </summary>
	private Color					buttonPressedColor = new Color(0.6f,0.6f,0.6f,1.0f);
	private Color					buttonReleasedColor = Color.white;
	/// <summary>
	/// While this is true, Update only animates the purchase overlay and skips all input.
	/// ShowLoadingScreen sets it and HideLoadingScreen clears it.
	/// </summary>
	private bool					loadingScreen = false;
	/// <summary>
	/// Which purchase the overlay is waiting on, as one of the LOADING_ values.
	/// productsListReceived checks it before buying the no-ads product.
	/// </summary>
	private int						currentLoadingMode = 0;
	private int						currentMenuMode = 0;
	/// <summary>
	/// Menu mode IDs compared with currentMenuMode. SetMenuMode handles only main, location,
	/// settings, extras and buy-now; any other value switches no camera.
	/// </summary>
	private int						MENU_MAIN = 0;
	/// <summary>
	/// Button IDs that OnButtonPressed stores in currentButtonID and UpdateButtonPressed dispatches
	/// on. They only need to differ from one another, and all of them do, the large values
	/// included.
	/// </summary>
	private int 					BUTTON_NONE = 0;
	/// <summary>
	/// Loading-overlay modes passed to ShowLoadingScreen. Only the no-ads mode starts a purchase
	/// request there.
	/// </summary>
	private int 					LOADING_INAPP_SKATER = 1;
	private int 					LOADING_INAPP_RACE = 2;
	private int 					LOADING_INAPP_UNLOCK_ALL = 3;
    private int                     LOADING_INAPP_NOADS = 5;
	private int 					LOADING_GAMECENTER_AUTHENTICATE = 4;
	private int 					MENU_LOCATION = 1;
	private int 					MENU_LEVEL_SELECT = 2;
	private int 					MENU_RACE = 3;
	private int 					MENU_SETTINGS = 4;
	private int 					MENU_EXTRAS = 5;
	private int						MENU_BUY_NOW = 6;
    private int                     MENU_FULLSCREEN_AD = 7;
	private int 					BUTTON_MAIN_MENU_SETTINGS = 1;
	private int 					BUTTON_MAIN_MENU_LEADERBOARD = 2;
	private int 					BUTTON_MAIN_MENU_ACHIEVEMENTS = 3;
	private int 					BUTTON_MAIN_MENU_PLAY = 4;
	private int 					BUTTON_MAIN_MENU_EXTRAS = 5;
	private int						BUTTON_MAIN_MENU_BUYNOW = 9995;
	private int						BUTTON_MAIN_MENU_VIDEO_LINK = 9996;
	private int						BUTTON_MAIN_MENU_MORE_GAMES = 9997;
    private int                     BUTTON_MAIN_MENU_BUY_NO_ADS = 9992;
	private int 					BUTTON_LOCATION_BACK = 6;
	private int 					BUTTON_LOCATION_PANEL_1 = 7;
	private int 					BUTTON_LOCATION_PANEL_2 = 8;
	private int 					BUTTON_LOCATION_PANEL_3 = 9;
	private int 					BUTTON_LOCATION_PANEL_4 = 10;
	private int						BUTTON_LOCATION_PANEL_5 = 11999;
	private int 					BUTTON_SETTINGS_ON_OFF_SOUND = 45;
	private int 					BUTTON_SETTINGS_ON_OFF_SCREAM = 46;
	private int 					BUTTON_SETTINGS_ON_OFF_CONTROLS = 47;
	private int 					BUTTON_SETTINGS_CONTROLS_AUTO = 48;
	private int 					BUTTON_SETTINGS_CONTROLS_MANUAL = 49;
	private int 					BUTTON_SETTINGS_IN_APP = 50;
	private int 					BUTTON_SETTINGS_BACK = 51;
	private int 					BUTTON_SETTINGS_MUSIC = 52;
	private int 					BUTTON_SETTINGS_INFO = 53;
	private int						BUTTON_SETTINGS_CHOOSE_SKATER = 54;
	private int 					BUTTON_SETTINGS_CHOOSE_BMX = 55;
	private int 					BUTTON_EXTRAS_BACK = 56;
	private int 					BUTTON_EXTRAS_CHANGE_RIDE = 57;
	private int 					BUTTON_EXTRAS_RACE_THE_ACE = 58;
	private int 					BUTTON_EXTRAS_UNLOCK_ALL = 59;
	private int 					BUTTON_BUYNOW_GET_IT_HERE = 60;
	private int 					BUTTON_BUYNOW_BACK = 61;
	private int 					BUTTON_SNOWBOARDER_GET_IT_HERE = 62;
	private int 					BUTTON_SNOWBOARDER_BACK = 63;
	public Shader 					fastShader;
	public Material 				inGameGuiAtlasMaterial;
	/// <summary>
	/// Seconds a button stays tinted before its action can run. This also keeps a quick second tap
	/// from firing the action twice.
	/// </summary>
	private float					buttonPressedDelay = 0.2f;
	private bool					firstRun = true;
	/// <summary>
	/// Alert button captions. alertButtonClicked compares the pressed button's text with the cancel
	/// caption to dismiss the purchase overlay.
	/// </summary>
	private string 					reviewOKButtonText = "Review Now";
	private string					purchaseCancelButtonText = "Cancel";
	private string					reviewCancelButtonText = "No Thanks...";
	private string					reviewBuyNowButtonText = "Buy Now";
	private int 					callCount = 1;
#endregion
#region singular common variables 
	/// <summary>
	/// When true, mouse drags and touch moves on the location strip are ignored.
	/// UpdateSlidingToLocation sets it back to false when a slide finishes.
	/// </summary>
	private bool 					notDragging = false;
	private bool 					keysEnabled = false;
	/// <summary>
	/// Time since the current press began, compared against buttonPressedDelay. It is reset on each
	/// new press and when the action fires.
	/// </summary>
	private float					buttonPressedTimer = 0.0f;
	private int 					currentButtonID = 0;
	private bool 					buttonPressed = false;
	/// <summary>
	/// Set in Start from IsIpadAspect. When set, drags use a divisionFactor of 2.
	/// </summary>
	private bool					iPadMode = false;
	private bool					pressedMoreGames = false;
	/// <summary>
	/// The loading text gains a dot every animateDelay seconds, cycling from one dot to four.
	/// </summary>
	private float 					animateDelay = 0.6f;
	private float					animateTimer = 0.0f;	
	private int						dotCount = 0;
	/// <summary>
	/// While true, Update does nothing but animate the loading text, so no menu input is handled
	/// once a scene load has started.
	/// </summary>
	private bool 					showLoadingIngame = false;
	private string					loadText = "Loading";
	public Transform				loadingPanelParent;
	public Transform				loadingPanel3DText;
	private TextMesh 				loadingTextMesh;
	private bool					startMenuMusic = false;
	private int						beforeAdMenuMode = 0;
	private bool					dontShowAd = false;
	public Transform 				buyNowBackground;
	private Transform 				currentIcon;
	private bool					confirmPurchase;
	/// <summary>
	/// Set from the owned-purchase list when the no-ads product is found in it.
	/// </summary>
	private Prime31.GooglePurchase foundProduct;
	private bool					playerClickedOnAchievements;
	private bool					playerClickedOnLeaderboards;
	/// <summary>
	/// Keeps a second sign-in from starting while one is pending. Both authentication callbacks
	/// clear it.
	/// </summary>
	private bool					authenticatingThisRound;	
	private Texture[] 				levelSelectBackgroundTextures;	
	private bool 					dragging = false;
	/// <summary>
	/// Screen pixels per world unit for drags. UpdateLocationDrag raises it to 2 on iPad or retina
	/// aspect, so the same finger movement moves the camera half as far.
	/// </summary>
	private float 					divisionFactor = 1.0f;
	/// <summary>
	/// How far past the first or last panel, in world units, the camera may be dragged before it is
	/// clamped. With panels from x 670 to 1870, the camera stays between 600 and 1940.
	/// </summary>
	private float 					overDragLimit = 70.0f;
	/// <summary>
	/// Camera and screen positions captured at drag start and end. OnDragEnd compares the camera
	/// positions to pick a direction and to tell a tap from a drag.
	/// </summary>
	private Vector3 				cameraDragStartPos;
	private Vector3 				cameraDragEndPos;
	private Vector2 				dragScreenStartPos;
	private Vector2 				dragScreenEndPos;
	/// <summary>
	/// True when the camera ended a drag left of where it began. OnDragEnd then snaps to the
	/// lower-numbered panel of the pair it lies between.
	/// </summary>
	private bool 					leftDragMomentum = false;
	/// <summary>
	/// Seconds the purchase overlay has been shown without a product list. After timeoutDelay,
	/// which is 30 seconds, the overlay is hidden.
	/// </summary>
	private float 					timeoutTimer = 0;
	private float 					timeoutDelay = 30;
	private bool 					pausedIpod = false;
	private bool 					tappedOutsideButtons = false;
	/// <summary>
	/// Endpoints of an animated slide. UpdateSlidingToLocation moves the camera toward
	/// locationCameraEndPos until it reaches or passes it.
	/// </summary>
	private Vector3 				locationCameraEndPos;
	private Vector3 				locationCameraStartPos;
	private bool 					slidingToLocation;
	/// <summary>
	/// Target panel of the active slide. It is applied to currentLocationNumber and to the page dot
	/// when the slide ends.
	/// </summary>
	private int 					slidingToLocationNumber = 1;
	/// <summary>
	/// Panel the strip is at or sliding to, from 1 to 5. With the mouse, a panel opens only when it
	/// is clicked while already current.
	/// </summary>
	private int 					currentLocationNumber = 2;
	private bool 					slidingLeft = false;
	private float 					slidingAmount = 0.0f;
	/// <summary>
	/// Finger that started the current touch drag, or -1 when there is none. Only that finger's
	/// release ends the drag.
	/// </summary>
	private int 					locationPanelTouchedID = -1;
	private int 					draggingFingerID = -1;
	/// <summary>
	/// Reference point around which CreateGeneratedSprites places the extras sprites. It equals the
	/// x of the second location panel (670 + 300).
	/// </summary>
	private float 					centerX = 970.0f;
	private float 					centerY = 857.0f;
	private bool 					createdButtons = false;
	/// <summary>
	/// Camera of the active menu, set by SetMenuMode. Update centres the unlock banner on it.
	/// </summary>
	private Camera 					currentCam;
#endregion
#region location panel atlas's	
	public Material 				locationPanel1AtlasMaterial;
	public Material 				locationPanel2AtlasMaterial;
#endregion
#region texture atlas co-oordinates	
	/// <summary>
	/// Pixel rectangles in the 1024x1024 GUI atlas, given as left, top, right, bottom with y
	/// counted down from the top. CreateQuadMesh turns them into UVs.
	/// </summary>
	private float[] 				guiExtrasChangeRideCoords = new float[]{3.0f,224.0f,498.0f,678.0f};
	private float[] 				guiExtrasRaceTheAceCoords = new float[]{518.0f,224.0f,1015.0f,678.0f};
	private float[] 				guiExtrasUnlockAllCoords = new float[]{3.0f,695.0f,1019.0f,874.0f};
	private float[] 				guiExtrasTitleCoords = new float[]{1.0f,3.0f,805.0f,196.0f};
	private float[] 				guiExtrasPurchasedCoords = new float[]{5.0f,875.0f,705.0f,1020.0f};
#endregion
#region generated menu objects
	/// <summary>
	/// CreateGeneratedSprites fills these in Start, and every later use assumes it has run.
	/// </summary>
	private Transform 				GUI_extrasChangeRide;
	private Transform 				GUI_extrasRaceTheAce;
	private Transform 				GUI_extrasUnlockAll;
	private Transform 				GUI_extrasPurchasedChangeRide;
	private Transform 				GUI_extrasPurchasedRaceTheAce;
	private Transform 				GUI_extrasPurchasedUnlockAll;
	private Transform 				GUI_extrasTitle;
	private Transform 				GUI_locationPanel1;
	private Transform 				GUI_locationPanel2;
	private Transform 				GUI_locationPanel3;
	private Transform 				GUI_locationPanel4;
	private Transform 				GUI_locationPanel5;	
	private Transform 				GUI_locationPanel2Locked;
	private Transform 				GUI_locationPanel3Locked;
	private Transform 				GUI_locationPanel4Locked;
	private Transform 				GUI_locationPanel5Locked;
#endregion
#region make things happen
	/// <summary>
	/// This method registers for events with the Java IAB class.
	/// </summary>
	void OnEnable()
	{
		// Listen to all purchase events
		Prime31.GoogleIABManager.queryInventorySucceededEvent += productsListReceived;
		// Each subscription to these static events has a matching removal in OnDisable. Without
		// that, the static delegates would keep calling this component after its scene is
		// unloaded.
		Prime31.GoogleIABManager.queryInventoryFailedEvent += productListRequestFailed;
		Prime31.GoogleIABManager.purchaseFailedEvent += purchaseFailed;
		Prime31.GoogleIABManager.purchaseSucceededEvent += purchaseSuccessful;
		// Sign-in results complete the deferred leaderboard or achievements request that
		// UpdateButtonPressed records.
		Prime31.GPGManager.authenticationSucceededEvent += playerAuthenticated;
		Prime31.GPGManager.authenticationFailedEvent += playerFailedToAuthenticate;
	}

	/// <summary>
	/// Removes exactly the handlers added in OnEnable, so a destroyed menu is no longer called
	/// after the menu scene is left and reloaded.
	/// </summary>
	void OnDisable() {
		Prime31.GoogleIABManager.queryInventorySucceededEvent -= productsListReceived;
		Prime31.GoogleIABManager.queryInventoryFailedEvent -= productListRequestFailed;
		Prime31.GoogleIABManager.purchaseFailedEvent -= purchaseFailed;
		Prime31.GoogleIABManager.purchaseSucceededEvent -= purchaseSuccessful;
		Prime31.GPGManager.authenticationSucceededEvent -= playerAuthenticated;
		Prime31.GPGManager.authenticationFailedEvent -= playerFailedToAuthenticate;
	}

	private void mediaPlayerCancelled()
	{
	}

	/// <summary>
	/// Sign-in succeeded. This stops the spinner, marks the session as logged in, reveals the
	/// leaderboard and achievements buttons, then opens whichever screen the player asked for
	/// before signing in.
	/// </summary>
	void playerAuthenticated( string user_id )
	{
		Debug.Log( "Verified player: " + user_id );
		authenticatingThisRound = false;
		HideGUIButton(mainMenuHourglass);

		GlobalSettings.gameCenterLoggedIn = true;
		ShowGUIButton(mainMenuLeaderboardButton);
		ShowGUIButton(mainMenuAchievementsButton);
		
		// if the user clicked on the leaderboards or achievements then they had to authneticate first.  Send them off there now.
		if( playerClickedOnLeaderboards )
		{
			playerClickedOnLeaderboards = false;
			Prime31.PlayGameServices.showLeaderboard( GlobalSettings.leaderboardName );
		}
		
		// Both flags are checked on their own, so if both were set, both screens are requested,
		// leaderboard first.
		if( playerClickedOnAchievements )
		{
			playerClickedOnAchievements = false;
			Prime31.PlayGameServices.showAchievements();
		}
	}

	/// <summary>
	/// Sign-in failed. The pending-request flags are cleared so a later sign-in does not open a
	/// screen the player no longer asked for, and the error is reported in an alert.
	/// </summary>
	void playerFailedToAuthenticate( string errorMsg )
	{
		authenticatingThisRound = false;
		HideGUIButton(mainMenuHourglass);

		GlobalSettings.gameCenterLoggedIn = false;
		playerClickedOnAchievements = false;
		playerClickedOnLeaderboards = false;
		Prime31.EtceteraAndroid.showAlert( "Login Error", "Unable to login: " + errorMsg, "Done" );
	}

	/// <summary>
	/// Every failure is reported. Billing code 7, the Play Billing response for an item already
	/// owned, is then treated as owning no-ads, so the player keeps that entitlement. The overlay
	/// is hidden in every case.
	/// </summary>
	void purchaseFailed( string error, int error_num ){
		Prime31.EtceteraAndroid.showAlert( "Purchase Failed", ""+error, "Done" );
		
		if(error_num == 7){
			GlobalSettings.PurchaseNoAds();				
			Prime31.EtceteraAndroid.showAlert( "Purchase Confirmed", "Removed Ads", "Done" );
		}
		
		Debug.Log("purchase failed with error: "+error_num +" "+error);
		HideLoadingScreen();
			
	}

	/// <summary>
	/// Only hides the purchase overlay.
	/// </summary>
	void purchaseCancelled( string error )
	{
		HideLoadingScreen();
	}

	/// <summary>
	/// Only the no-ads product is acted on: its purchase is recorded, the overlay hidden, the
	/// purchased marks refreshed and a confirmation shown. For any other product ID this method
	/// only logs and changes nothing on screen.
	/// </summary>
	void purchaseSuccessful( Prime31.GooglePurchase purchase )
	{
		Debug.Log( "Purchase successfull: " + purchase.productId );
		string purchaseID = purchase.productId;
		if(purchaseID.Equals(GlobalSettings.productIDNoAds)){
			GlobalSettings.PurchaseNoAds();	
			HideLoadingScreen();
			HideShowPurchasedGraphics();
			Prime31.EtceteraAndroid.showAlert( "Purchase Complete", "Removed Ads", "Done" );
		}

		
	}
		
	/// <summary>
	/// The inventory query failed, so the error is reported and the overlay hidden so input
	/// resumes.
	/// </summary>
	void productListRequestFailed( string error )
	{
		Prime31.EtceteraAndroid.showAlert( "Network Error", ""+error, "Done" );
		HideLoadingScreen();
	}
	
	/// <summary>
	/// Scans the owned purchases. If the overlay is waiting on no-ads and that product appears, a
	/// purchase request is made for it. confirmPurchase is set whatever the list holds, which stops
	/// UpdateLoadingScreen's timeout for the current overlay; an empty list only sets the flag.
	/// </summary>
	void productsListReceived( System.Collections.Generic.List<Prime31.GooglePurchase> productList, System.Collections.Generic.List<Prime31.GoogleSkuInfo> infos ) 
	{
		// cycle through all the purchases looking for the no ads product
		for( var i = 0; i < productList.Count; i++ )
		{
			string id = productList[i].productId;
			if(currentLoadingMode == LOADING_INAPP_NOADS && id.Equals(GlobalSettings.productIDNoAds) )
			{
				foundProduct = productList[i];
				Prime31.GoogleIAB.purchaseProduct(GlobalSettings.productIDNoAds);
			}
		}
		confirmPurchase = true;		

	}
	
	/// <summary>
	/// Hides the overlay only when the pressed alert button's text equals purchaseCancelButtonText.
	/// Any other button leaves the overlay up.
	/// </summary>
	void alertButtonClicked( string buttonText )
	{
		if(buttonText.Equals(purchaseCancelButtonText)){
			HideLoadingScreen();
		}
	}
	
	void promptCancelled()
	{
	}
	
#endregion
#region create menu
	/// <summary>
	/// Appends logText when append is true; otherwise it replaces the debug text.
	/// </summary>
	public void DebugLog(string logText, bool append)
	{
		if(append){
			debugText.text = debugText.text + logText;				
		} else {
			debugText.text = logText;
		}
	}
	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start () {
		GlobalSettings.PurchaseRace();
		GlobalSettings.PurchaseSkater();
		GlobalSettings.PurchaseUnlockAll();

		// Locks the screen to whichever landscape side the device is currently in. For any other
		// device orientation, such as portrait or face up, the screen orientation is left as it
		// is.
		DeviceOrientation orientation = Input.deviceOrientation;
		
		if(orientation == DeviceOrientation.LandscapeLeft){
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		} else if(orientation == DeviceOrientation.LandscapeRight){
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}

		HideGUIButton(LITE_congratulationsUNLOCKED);

		// Music setup and sprite generation come first, because ResetButtonColours, JumpToLocation
		// and the lock logic below use the generated panel transforms.
		PrepareAudioTrack();
		CreateGeneratedSprites();
		
		HideGUIButton (loadingPanelParent);
		// Cached so UpdateLoadingInGame can rewrite the loading text each frame without looking
		// the component up again.
		loadingTextMesh = loadingPanel3DText.GetComponent("TextMesh") as TextMesh;
		levelSelectBackgroundTextures = new Texture[4];		
		GlobalSettings.LoadGCAchievements();

		HideGUIButton(mainMenuHourglass);
		
		callCount++;
		
		ResetButtonColours();
		
		HideGUIButton(loadingBackground);
		HideGUIButton(loadingText);
		HideGUIButton(loadingHourglass);
		HideGUIButton(locationMenuHourglass);

		// Each back button is placed relative to the top-left corner of its own menu's camera, at
		// 44, 28 or 34 units in.
		GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_TOP_LEFT,44,44,locationMenuBackButton,locationMenuCamera);
		GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_TOP_LEFT,28,28,buyNowBack,upgradeMenuCamera);
		GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_TOP_LEFT,34,34, settingsBackButton,settingsMenuCamera);	
		GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_TOP_LEFT,34,34,extrasBackButton,extrasMenuCamera);
		
		// Saved progress must be loaded before the first-launch checks below, which read and
		// update timesPlayed and firstLoadApp.
		GlobalSettings.LoadLevelSelectUserData();
		GlobalSettings.LoadAchievements();
		
		// Lite builds reset user data on the first load that IsFirstLoadVersion101 detects. Full
		// builds initialise level data only when firstLoadApp is set and timesPlayed is 0. Both
		// count the launch and save.
		if(GlobalSettings.INIT_liteMode){
			if(GlobalSettings.IsFirstLoadVersion101()){			
				GlobalSettings.ResetUserData();
				GlobalSettings.IsFirstLoadVersion101();
				GlobalSettings.InitLevelSelectUserValues();	
				GlobalSettings.firstLoadApp = false;
				GlobalSettings.timesPlayed++;			
				GlobalSettings.SaveLevelSelectUserData();	
			} 
		} else {
			if(GlobalSettings.firstLoadApp){
				
				if(GlobalSettings.timesPlayed == 0){
					GlobalSettings.InitLevelSelectUserValues();
				}
				// The first launch of a full build suppresses the interstitial shown further down.
				dontShowAd = true;
				GlobalSettings.firstLoadApp = false;
				GlobalSettings.timesPlayed++;
				GlobalSettings.SaveLevelSelectUserData();				
			}
		}
		GlobalSettings.LoadLevelScores();
		
		// In the editor, mouse input drives the buttons and panel drags; on devices, touches are
		// read instead.
		if(Application.isEditor){
			keysEnabled = true;
		} else {
			keysEnabled = false;
		}
		
		createdButtons = true;
		DisableAllCameras();
		mainMenuCamera.enabled = true;
		
		// The menu to open depends on how the scene was reached. Returning from the level-select
		// scene or from the game opens the location strip in the full build and the main menu in
		// lite, and a fresh start opens the main menu. With showBuyNowFullScreen set, no mode is
		// chosen, so the main camera enabled above stays on and currentMenuMode keeps its initial
		// 0, the main-menu value.
		if(GlobalSettings.showBuyNowFullScreen){

		} else if(GlobalSettings.loadingMenuAFromB){
			GlobalSettings.loadingMenuAFromB = false;
			if(GlobalSettings.liteMode){
				SetMenuMode(MENU_MAIN);
			} else {
				SetMenuMode(MENU_LOCATION);
			}
		} else if(GlobalSettings.inGame){

			if(GlobalSettings.liteMode){
				SetMenuMode(MENU_MAIN);
			} else {
				SetMenuMode(MENU_LOCATION);
			}
		} else {
			SetMenuMode(MENU_MAIN);
		}
		
		// 0 means no panel has been saved yet. JumpToLocation and SetLocationDotPosition act only
		// on 1 to 5, so the value is set to the first panel.
		if(GlobalSettings.menuCurrentPanelNumber == 0){
			GlobalSettings.menuCurrentPanelNumber = 1;
		}	
	

		// An interstitial is shown unless this is the first launch or ads were removed. When no ad
		// is cached, a load is requested and the show call is made straight after it.
		if(!dontShowAd && !GlobalSettings.purchasedRemoveAds){
			if(AdHelper.SupersonicCacheAvailable(true)){
				AdHelper.ShowSupersonicInterstitial(); 


			} else {
			
				Supersonic.Agent.loadInterstitial();
				AdHelper.ShowSupersonicInterstitial(); 
			}
		}
		
		
		// Puts the strip on the saved panel without animation and moves the page dot to match.
		JumpToLocation(GlobalSettings.menuCurrentPanelNumber);
		SetLocationDotPosition(GlobalSettings.menuCurrentPanelNumber);
		
		if(GlobalSettings.IsIpadAspect()){
			iPadMode = true;
		}		
		LockUnlockLocationPanels();
		PopulateLocationPanelTexts();
		PopulateSettingsMenu();
		
		// Hides whichever ride button does not match useSkater, after PopulateSettingsMenu has
		// already set both buttons.
		if(GlobalSettings.useSkater){
			HideGUIButton(settingsChooseBMX);
		} else {
			HideGUIButton(settingsChooseSkater);
		}

		HideShowPurchasedGraphics();

		debugText.text = "TOTAL SCORE:"+GlobalSettings.GetTotalScore();
		// Lite builds show the FREE caption and the video link and hide the game-services and
		// ride-change controls. Full builds clear and hide the caption, show the more-games
		// button, and show either the remove-ads button or, once ads are removed, the video link.
		if(GlobalSettings.liteMode){
			HideGUIButton(mainMenuMoreGamesButton);
			ShowGUIButton(mainMenuVideoLink);
			ShowGUIButton(mainMenuFREECaption3DText);
			mainMenuFREECaption3DText.GetComponent<Renderer>().material.color = Color.black;
			HideGUIButton(mainMenuLeaderboardButton);
            HideGUIButton(mainMenuAchievementsButton);
			HideGUIButton(mainMenuHourglass);
			HideGUIButton(changeRideParent);
			ShowGUIButton(settingsInAppButton);
		} else {
			ShowGUIButton(mainMenuFREECaption3DText);
			TextMesh FREE = mainMenuFREECaption3DText.GetComponent("TextMesh") as TextMesh;
			FREE.text = "";
			HideGUIButton(mainMenuFREECaption3DText);
			ShowGUIButton(mainMenuMoreGamesButton);
			if(!GlobalSettings.purchasedRemoveAds){
				ShowGUIButton(mainMenuNoAds);
				HideGUIButton(mainMenuVideoLink);
			} else {
				ShowGUIButton(mainMenuVideoLink);
				HideGUIButton(mainMenuNoAds);
			}
		}
		
	}
#endregion
#region location menu functions
	/// <summary>
	/// Determines whether this instance is location locked the specified locationNumber.
	/// </summary>
	/// <returns><c>true</c> if this instance is location locked the specified locationNumber; otherwise, <c>false</c>.</returns>
	/// <param name="locationNumber">Location number.</param>
	public bool IsLocationLocked(int locationNumber){
		if(GlobalSettings.numberOfLevelsUnlocked[locationNumber-1] == 0){
			return true;
		}
		return false;
	}
#endregion	
#region create audio	
	/// <summary>
	/// Prepares the audio track.
	/// </summary>
	private void PrepareAudioTrack(){
		// The first menu music object seen is stored globally and kept across scene loads.
		// Returning to this scene reuses it, and the copy wired into the new scene is not adopted.
		if(GlobalSettings.soundMenuMusic == null){
			GlobalSettings.soundMenuMusic = soundMenuMusic;		
			DontDestroyOnLoad(GlobalSettings.soundMenuMusic);				
		}

		// Update calls this every frame, so music starts within a frame of sound being switched on
		// and stops once it is switched off. IsIpodMusicPlaying returns false, so with sound on
		// the play branch is always the one taken.
		if(GlobalSettings.soundEnabled){
			if(IsIpodMusicPlaying()){
				GlobalSettings.soundMenuMusic.GetComponent<AudioSource>().Stop();
			} else {
				if(!GlobalSettings.soundMenuMusic.GetComponent<AudioSource>().isPlaying){
					GlobalSettings.soundMenuMusic.GetComponent<AudioSource>().Play();				
				}				
			}
		} else {
			GlobalSettings.soundMenuMusic.GetComponent<AudioSource>().Stop();	
		}
	}
#endregion	
#region update
	/// <summary>
	/// Locks the unlock location panels.
	/// </summary>
	private void LockUnlockLocationPanels(){
		// Only locations 2 to 4 have generated locked overlays, so only those are hidden here.
		// This code never shows them again once hidden.
		if(!IsLocationLocked(2)){
			HideGUIButton(GUI_locationPanel2Locked);
		}
		if(!IsLocationLocked(3)){
			HideGUIButton(GUI_locationPanel3Locked);
		}
		if(!IsLocationLocked(4)){
			HideGUIButton(GUI_locationPanel4Locked);
		}
	}
	/// <summary>
	/// This instance is called once per frame by the game.
	/// </summary>
	private void Update () {
		// Runs before the early returns so the music follows the sound setting even during
		// loading.
		PrepareAudioTrack();	
		
		// A scene load and the purchase overlay each take the whole frame: while either is active,
		// input, sliding and the rest of Update are skipped.
		if(showLoadingIngame){
			UpdateLoadingInGame();
			return;
		}
		if(firstRun){		
			firstRun = false;
		}
		if(loadingScreen){			
			UpdateLoadingScreen();
			return;
		}
		
		// While a press is pending, no new presses are checked. UpdateButtonPressed runs the
		// action once the delay has passed and the button is released.
		if(buttonPressed){
			UpdateButtonPressed();
		} else {
			CheckForButtonPress();
		}		
		
		if(slidingToLocation){
			UpdateSlidingToLocation();
		}
	
		// On devices, touches drive swiping unless the back button was hit. In the editor, a held
		// mouse button drags the strip and its release ends the drag.
		if(currentMenuMode == MENU_LOCATION){
			if(!keysEnabled){
				if(locationBackButtonPressed){

				} else {
					UpdateLocationSwipe();
				}
			} else {
				if(CheckButtonDown()){
					if(currentMenuMode == MENU_LOCATION && !notDragging){
						UpdateLocationDrag();
					}
				} else if(dragging) { 
					OnDragEnd();
				}
			}
		}
		
		// Spins about y by 1.2 degrees per frame, so its speed depends on the frame rate.
		mainMenuHourglass.Rotate(0,1.2f,0);

		// One-shot unlock banner. It is moved onto the active menu camera's x and y, keeping its
		// own z, the sound plays, and the global flag is cleared so the banner shows once per
		// request.
		if(GlobalSettings.showCongratulationsUnlocked){
			ShowGUIButton(LITE_congratulationsUNLOCKED);
			Vector3 currentPos = currentCam.transform.position;
			
			LITE_congratulationsUNLOCKED.position = new Vector3(currentPos.x,currentPos.y,LITE_congratulationsUNLOCKED.position.z);
			PlayAudio(soundCongratulations);
			GlobalSettings.showCongratulationsUnlocked = false;
		}
		
		CheckAndroidBackButton();

    }

	/// <summary>
	/// Unity reports the Android back key as KeyCode.Escape. Back from the location strip returns
	/// to the main menu; from any other menu, settings and extras included, it quits the
	/// application.
	/// </summary>
	private void CheckAndroidBackButton(){    
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(currentMenuMode == MENU_LOCATION){
				SetMenuMode(MENU_MAIN);
			} else {
				Application.Quit();
			}
		}
	
	}
#endregion
#region audio controller	
	/// <summary>
	/// Determines whether this instance is ipod music playing.
	/// </summary>
	/// <returns><c>true</c> if this instance is ipod music playing; otherwise, <c>false</c>.</returns>
	public bool IsIpodMusicPlaying(){
		// Returns false unconditionally.
		return false;	
	}
#endregion	
#region level categories panel
	/// <summary>
	/// Populates the location panels text values.
	/// </summary>
	private void PopulateLocationPanelTexts(){
		// Shows completed counts out of numberOfLevelsPerLocation and achievement percentages for
		// locations 1 to 4, and completed races out of numberOfRaces on the fifth panel. With 3 of
		// 12 levels completed, for example, the first panel reads 3/12.
		int numOfLevelsUnlocked1 = GlobalSettings.numberOfLevelsUnlocked[0];
		TextMesh textmeshLevelsUnlocked1 = locationMenuPanelLevelsUnlocked1.GetComponent("TextMesh") as TextMesh;
		TextMesh textmeshLevelsUnlocked2 = locationMenuPanelLevelsUnlocked2.GetComponent("TextMesh") as TextMesh;
		TextMesh textmeshLevelsUnlocked3 = locationMenuPanelLevelsUnlocked3.GetComponent("TextMesh") as TextMesh;
		TextMesh textmeshLevelsUnlocked4 = locationMenuPanelLevelsUnlocked4.GetComponent("TextMesh") as TextMesh;
		TextMesh textmeshLevelsUnlocked5 = locationMenuPanelRacesUnlocked5.GetComponent("TextMesh") as TextMesh;		
		TextMesh achTextMesh1 = locationMenuPanelAchievements1.GetComponent("TextMesh") as TextMesh;
		TextMesh achTextMesh2 = locationMenuPanelAchievements2.GetComponent("TextMesh") as TextMesh;
		TextMesh achTextMesh3 = locationMenuPanelAchievements3.GetComponent("TextMesh") as TextMesh;
		TextMesh achTextMesh4 = locationMenuPanelAchievements4.GetComponent("TextMesh") as TextMesh;
	
		int completedAmount1 = GlobalSettings.numberOfLevelsCompleted[0];
		int completedAmount2 = GlobalSettings.numberOfLevelsCompleted[1];
		int completedAmount3 = GlobalSettings.numberOfLevelsCompleted[2];
		int completedAmount4 = GlobalSettings.numberOfLevelsCompleted[3];
		int completedAmount5 = GlobalSettings.numberOfRacesCompleted;
		
		textmeshLevelsUnlocked1.text = ""+completedAmount1+"/"+GlobalSettings.numberOfLevelsPerLocation;
		textmeshLevelsUnlocked2.text = ""+completedAmount2+"/"+GlobalSettings.numberOfLevelsPerLocation;
		textmeshLevelsUnlocked3.text = ""+completedAmount3+"/"+GlobalSettings.numberOfLevelsPerLocation;
		textmeshLevelsUnlocked4.text = ""+completedAmount4+"/"+GlobalSettings.numberOfLevelsPerLocation;
		achTextMesh1.text = ""+GlobalSettings.GetTotalAchievementsPercentageForLocation(1)+"%";
		achTextMesh2.text = ""+GlobalSettings.GetTotalAchievementsPercentageForLocation(2)+"%";
		achTextMesh3.text = ""+GlobalSettings.GetTotalAchievementsPercentageForLocation(3)+"%";
		achTextMesh4.text = ""+GlobalSettings.GetTotalAchievementsPercentageForLocation(4)+"%";
		textmeshLevelsUnlocked5.text = ""+completedAmount5+"/"+GlobalSettings.numberOfRaces;
	}
#endregion	
#region location panel dragging 
	/// <summary>
	/// Gets the button down position.
	/// </summary>
	/// <returns>The button down position.</returns>
	private Vector2 GetButtonDownPos(){		
		// Returns the mouse position in the editor, the first touch on devices, or (-1,-1) when no
		// finger is down. A touch in its Ended phase is still listed in Input.touches on that
		// frame, so OnDragEnd gets the release position.
		if(keysEnabled){
			return new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		} else {
			if(CheckButtonDown()){
				return new Vector2(Input.touches[0].position.x,Input.touches[0].position.y);
			} else {
				return new Vector2(-1.0f,-1.0f);
			}
		}			
	}
	/// <summary>
	/// Raises the drag start event.
	/// </summary>
	private void OnDragStart(){
		// Records the screen and camera start points that UpdateLocationDrag offsets from. The
		// camera start is captured only in the location menu.
		dragging = true;			
		dragScreenStartPos = GetButtonDownPos();
		if(currentMenuMode == MENU_LOCATION){
			cameraDragStartPos = locationMenuCamera.transform.position;
		}
	}
	
	/// <summary>
	/// Raises the drag end event.
	/// </summary>
	private void OnDragEnd(){
		// Resolves a drag on the location strip. A near-still drag is first tried as a panel tap;
		// if no allowed panel is hit, the camera snaps to a panel picked from its x against the
		// five panel centres and the drag direction.
		dragging = false;					
		dragScreenEndPos = GetButtonDownPos();
		if(currentMenuMode == MENU_LOCATION){
			cameraDragEndPos = locationMenuCamera.transform.position;
			if(cameraDragStartPos.x > cameraDragEndPos.x){
				leftDragMomentum = true;
			} else {
				leftDragMomentum = false;
			}
			
			// A camera move of under 10 world units counts as a tap, not a swipe.
			if(Mathf.Abs(Vector3.Distance(cameraDragStartPos,cameraDragEndPos)) < 10.0f){
				if(CheckLocationPanelHit()){
					return;						 
				}
			}
			
			// Example: a camera at 1100 lies between panels 2 (970) and 3 (1270). If it moved left
			// during the drag it snaps to 2, otherwise to 3. Left of 670 always gives 1, and right
			// of 1870 always gives 5.
			float camPointX = locationMenuCamera.transform.position.x;
			if(camPointX <= GUI_locationPanel1.position.x){
				SlideToLocation(1);
			} 
			else if(camPointX >= GUI_locationPanel1.position.x && camPointX <= GUI_locationPanel2.position.x){
				if(leftDragMomentum){
					SlideToLocation(1);
				} else {
					SlideToLocation(2);
				}								
			} 				
			else if(camPointX >= GUI_locationPanel2.position.x && camPointX <= GUI_locationPanel3.position.x){
				if(leftDragMomentum){
					SlideToLocation(2);
				} else {
					SlideToLocation(3);
				}				
			} 
			else if(camPointX >= GUI_locationPanel3.position.x && camPointX <= GUI_locationPanel4.position.x){
				if(leftDragMomentum){
					SlideToLocation(3);
				} else {
					SlideToLocation(4);
				}
			} 			
			else if(camPointX >= GUI_locationPanel4.position.x && camPointX <= GUI_locationPanel5.position.x){
				if(leftDragMomentum){
					SlideToLocation(4);
				} else {
					SlideToLocation(5);
				}
			}	
			else if(camPointX >= GUI_locationPanel5.position.x){
				SlideToLocation(5);
			}	
		}
	}
	/// <summary>
	/// Starts a drag if none is running, then moves the camera by the screen distance since the
	/// drag began, divided by divisionFactor and opposite to the finger so the strip follows it. It
	/// is then clamped to overDragLimit past the end panels. Example: camera start 970, finger from
	/// x 500 to 300, factor 2 gives 970 + 200 / 2 = 1070.
	/// </summary>
	private void UpdateLocationDrag(){
		if(!dragging){
			OnDragStart();
		}
		
		Vector2 dragScreenCurrentPos = GetButtonDownPos();
		
		if(currentMenuMode == MENU_LOCATION){
			if(iPadMode || GlobalSettings.IsRetinaAspect()){
				 divisionFactor = 2.0f;
			}
			// Only x changes; the camera keeps its y and z.
			locationMenuCamera.transform.position = new Vector3(cameraDragStartPos.x + (dragScreenStartPos.x - dragScreenCurrentPos.x) / divisionFactor, locationMenuCamera.transform.position.y,locationMenuCamera.transform.position.z);			
			
			if(locationMenuCamera.transform.position.x < (GUI_locationPanel1.position.x - overDragLimit)){
				locationMenuCamera.transform.position = new Vector3(GUI_locationPanel1.position.x - overDragLimit, locationMenuCamera.transform.position.y,locationMenuCamera.transform.position.z);							
			}
			if(locationMenuCamera.transform.position.x > (GUI_locationPanel5.position.x + overDragLimit)){
				locationMenuCamera.transform.position = new Vector3(GUI_locationPanel5.position.x + overDragLimit, locationMenuCamera.transform.position.y,locationMenuCamera.transform.position.z);				
			}	
		}
	}
#endregion	
#region level select menu	
	/// <summary>
	/// Sets the menu level select mode.
	/// </summary>
	/// <param name="locationNumber">Location number.</param>
	private void SetMenuLevelSelectMode(int locationNumber){

		// The fifth location needs the race purchase. Without it, the purchase overlay opens in
		// race mode over the extras menu and nothing loads.
		if(locationNumber == 5){
			if(!GlobalSettings.purchasedRace){
				ShowLoadingScreen(LOADING_INAPP_RACE);
				SetMenuMode(MENU_EXTRAS);
				return;
			}
		}

		// Saves the chosen panel so Start can return to it, then freezes menu input behind the
		// in-scene loading text while the level-select scene loads asynchronously.
		GlobalSettings.menuCurrentPanelNumber = locationNumber;
		showLoadingIngame = true;
		// The loading panel moves to the location camera's x and y, keeping its own z, so it
		// appears over the strip.
		loadingPanelParent.position = new Vector3(locationMenuCamera.transform.position.x,locationMenuCamera.transform.position.y,loadingPanelParent.position.z);
		Application.LoadLevelAsync(GlobalSettings.SCENE_MENU_B);
	}
#endregion	
#region loading screen
	/// <summary>
	/// Updates the loading screen.
	/// </summary>
	private void UpdateLoadingScreen(){
		// The overlay's spinner turns every frame. Until a product list arrives, the overlay
		// closes itself after timeoutDelay seconds, so the menu does not stay blocked when no
		// response comes.
		loadingHourglass.Rotate(0,1.2f,0);		
		if(!confirmPurchase){
			timeoutTimer+=Time.deltaTime;
			if(timeoutTimer > timeoutDelay){
				timeoutTimer = 0;
				HideLoadingScreen();
			}
		}		
	}

	/// <summary>
	/// Shows the loading screen.
	/// </summary>
	/// <param name="loadingMode">Loading mode.</param>
	private void ShowLoadingScreen(int loadingMode){
		// Resets the timeout and confirmation state for a fresh wait. Only the no-ads mode sends a
		// request from here; for other modes the overlay stays until a callback, the cancel alert
		// or the timeout hides it.
		timeoutTimer = 0;
		confirmPurchase = false;
		ShowGUIButton(loadingBackground);		
		ShowGUIButton(loadingText);
		ShowGUIButton(loadingHourglass);			
		currentLoadingMode = loadingMode;
		loadingScreen = true;
		
		if(loadingMode == LOADING_INAPP_NOADS){			
			Prime31.GoogleIAB.purchaseProduct(GlobalSettings.productIDNoAds);	
			Debug.Log("Attempting to purchase no ads");
		} 
	}
	/// <summary>
	/// Hides the loading screen.
	/// </summary>
	private void HideLoadingScreen(){			
		// Hiding only moves the three overlay objects off screen and lets Update resume input.
		// currentLoadingMode keeps its last value.
		HideGUIButton(loadingBackground);		
		HideGUIButton(loadingText);
		HideGUIButton(loadingHourglass);		
		loadingScreen = false;					
	}
#endregion	
#region tick and cross graphics
	/// <summary>
	/// Hides the show purchased graphics.
	/// </summary>
	private void HideShowPurchasedGraphics(){
		// Each purchased mark on the extras menu follows its global purchase flag, so this runs
		// again after a purchase and whenever the extras menu is opened.
		if(GlobalSettings.purchasedSkater){
			ShowGUIButton(GUI_extrasPurchasedChangeRide);
		} else {
			HideGUIButton(GUI_extrasPurchasedChangeRide);
		}
		if(GlobalSettings.purchasedRace){
			ShowGUIButton(GUI_extrasPurchasedRaceTheAce);
		} else {
			HideGUIButton(GUI_extrasPurchasedRaceTheAce);
		}
		if(GlobalSettings.purchasedUnlockAll){		
			ShowGUIButton(GUI_extrasPurchasedUnlockAll);
		} else {
			HideGUIButton(GUI_extrasPurchasedUnlockAll);
		}
	}
#endregion	
#region main menu button presse logic	
	/// <summary>
	/// Updates the button pressed.
	/// </summary>
	private void UpdateButtonPressed(){
		//prevent too many taps on main menu play button
		buttonPressedTimer+=Time.deltaTime;
		// The action runs only after the delay has passed and the finger or mouse is up, so a held
		// button stays tinted and does nothing until release. Colours and buttonPressed are reset
		// first, so a new press can register on the next frame.
		if(buttonPressedTimer >= buttonPressedDelay){
			if(!CheckButtonDown()){
				ResetButtonColours();
				buttonPressedTimer = 0.0f;
				if(currentButtonID == BUTTON_MAIN_MENU_PLAY){
					// Lite play skips the location strip. With only the first level unlocked it
					// loads level 1 of location 1 directly; otherwise it loads the level-select
					// scene. The full build opens the location strip.
					if(GlobalSettings.liteMode){
						if(GlobalSettings.numberOfLevelsUnlocked[0] == 1){
							GlobalSettings.levelSelectCurrentLevelNumber = 1;
							GlobalSettings.levelSelectCurrentLocationNumber = 1;

							ShowGUIButton(locationMenuHourglass);
							showLoadingIngame = true;
							loadingPanelParent.position = new Vector3(mainMenuCamera.transform.position.x,mainMenuCamera.transform.position.y,loadingPanelParent.position.z);					
							LoadInGame();	
						} else {
							showLoadingIngame = true;
							loadingPanelParent.position = new Vector3(mainMenuCamera.transform.position.x,mainMenuCamera.transform.position.y,loadingPanelParent.position.z);						
							Application.LoadLevelAsync(GlobalSettings.SCENE_MENU_B);		
						}
					} else {
						SetMenuMode(MENU_LOCATION);
					}
				} else if(currentButtonID == BUTTON_MAIN_MENU_VIDEO_LINK){
					Application.OpenURL(GlobalSettings.youtubeLink);								
				} else if(currentButtonID == BUTTON_MAIN_MENU_BUY_NO_ADS){
					ShowLoadingScreen(LOADING_INAPP_NOADS);
				} else if(currentButtonID == BUTTON_MAIN_MENU_MORE_GAMES){
					Application.OpenURL(GlobalSettings.stickSurferLink);						
				} else if(currentButtonID == BUTTON_MAIN_MENU_EXTRAS){
					HideShowPurchasedGraphics();
					SetMenuMode(MENU_EXTRAS);
				} else if(currentButtonID == BUTTON_MAIN_MENU_ACHIEVEMENTS){	
					Debug.Log("ACHIEVEMENTS!" + Time.time);						
					if( Prime31.PlayGameServices.isSignedIn() ){
						Debug.Log("Logged in + Showing Achivements");							
						Prime31.PlayGameServices.showAchievements();	

					} else {
						Debug.Log("Did not authenticate from Achivements attempting now");	
						playerClickedOnAchievements = true;
						if(!authenticatingThisRound){
							authenticatingThisRound = true;
							ShowGUIButton(mainMenuHourglass);
							Prime31.PlayGameServices.authenticate();
						}				
					}											
				} else if(currentButtonID == BUTTON_MAIN_MENU_LEADERBOARD){
					if( Prime31.PlayGameServices.isSignedIn() ){
						Prime31.PlayGameServices.showLeaderboard( GlobalSettings.leaderboardName );
						Debug.Log("Authenticated + leaderboard");
					} else {
						Debug.Log("Failed Authenticated + attempting now");	
						playerClickedOnLeaderboards = true;
						if(!authenticatingThisRound){
							Debug.Log("Actually trying Authenticated + attempting now");	
							authenticatingThisRound = true;
							ShowGUIButton(mainMenuHourglass);
							Prime31.PlayGameServices.authenticate();
						}		
					}									
				} else if(currentButtonID == BUTTON_MAIN_MENU_SETTINGS){
					SetMenuMode(MENU_SETTINGS);
				} else if(currentButtonID == BUTTON_SETTINGS_IN_APP){					
					Application.OpenURL(GlobalSettings.snowboarderFreeLink);	
				} else if(currentButtonID == BUTTON_SETTINGS_INFO){
					Application.LoadLevel(GlobalSettings.SCENE_ENDGAME);	
				} else if(currentButtonID == BUTTON_SETTINGS_CONTROLS_AUTO){
					HideGUIButton(settingsControlsPanelAuto);
					ShowGUIButton(settingsControlsPanelManual);
					GlobalSettings.levelSelectAutoMode = false;
					GlobalSettings.SaveLevelSelectUserData();					
				} else if(currentButtonID == BUTTON_SETTINGS_CONTROLS_MANUAL){
					ShowGUIButton(settingsControlsPanelAuto);
					HideGUIButton(settingsControlsPanelManual)	;
					GlobalSettings.levelSelectAutoMode = true;
					GlobalSettings.SaveLevelSelectUserData();					
				} else if(currentButtonID == BUTTON_SETTINGS_BACK){
					SetMenuMode(MENU_MAIN);				
				} else if(currentButtonID == BUTTON_EXTRAS_BACK){
					SetMenuMode(MENU_MAIN);
				} else if(currentButtonID == BUTTON_BUYNOW_BACK){
					SetMenuMode(MENU_MAIN);
				} else if(currentButtonID == BUTTON_BUYNOW_GET_IT_HERE){
					Application.OpenURL("http://market.android.com/details?id=com.examplestudio.stickbmx");					
				} else if(currentButtonID == BUTTON_MAIN_MENU_BUYNOW){
					Application.OpenURL("http://market.android.com/details?id=com.examplestudio.stickbmx");					
				} else if(currentButtonID == BUTTON_SETTINGS_CHOOSE_SKATER){
					HideGUIButton(settingsChooseSkater);
					ShowGUIButton(settingsChooseBMX);
					GlobalSettings.useSkater = false;
					GlobalSettings.SaveLevelSelectUserData();
				} else if(currentButtonID == BUTTON_SETTINGS_CHOOSE_BMX){
					HideGUIButton(settingsChooseBMX);
					ShowGUIButton(settingsChooseSkater);
					GlobalSettings.useSkater = true;
					GlobalSettings.SaveLevelSelectUserData();
				} else if(currentButtonID == BUTTON_EXTRAS_CHANGE_RIDE){
					ShowLoadingScreen(LOADING_INAPP_SKATER);
				} else if(currentButtonID == BUTTON_EXTRAS_RACE_THE_ACE){
					ShowLoadingScreen(LOADING_INAPP_RACE);
				} else if(currentButtonID == BUTTON_EXTRAS_UNLOCK_ALL){						
					if(Application.isEditor){
						GlobalSettings.PurchaseUnlockAll();
						HideLoadingScreen();
						HideShowPurchasedGraphics();
						GlobalSettings.UnlockAllLevels();
						LockUnlockLocationPanels();
						PopulateLocationPanelTexts();	
					} else {
						ShowLoadingScreen(LOADING_INAPP_UNLOCK_ALL);
					}
				} else if(currentButtonID == BUTTON_LOCATION_BACK){
					GlobalSettings.SaveLevelSelectUserData();
					SetMenuMode(MENU_MAIN);				
				} else if(currentButtonID == BUTTON_LOCATION_PANEL_1){
					GlobalSettings.SaveMenuCurrentPanel(1);
					SlideToLocation(1);		
					if(GlobalSettings.numberOfLevelsUnlocked[0] <= 1){
						GlobalSettings.levelSelectCurrentLevelNumber = 1;
						GlobalSettings.levelSelectCurrentLocationNumber = 1;
						ShowGUIButton(locationMenuHourglass);				
						LoadInGame();
					} else {				
						SetMenuLevelSelectMode(1);
					}
				} else if(currentButtonID == BUTTON_LOCATION_PANEL_2){					
					GlobalSettings.SaveMenuCurrentPanel(2);
					SlideToLocation(2);		
					SetMenuLevelSelectMode(2);
				} else if(currentButtonID == BUTTON_LOCATION_PANEL_3){
					GlobalSettings.SaveMenuCurrentPanel(3);
					SlideToLocation(3);		
					SetMenuLevelSelectMode(3);
				} else if(currentButtonID == BUTTON_LOCATION_PANEL_4){					
					GlobalSettings.SaveMenuCurrentPanel(4);
					SlideToLocation(4);		
					SetMenuLevelSelectMode(4);
				} else if(currentButtonID == BUTTON_LOCATION_PANEL_5){
					GlobalSettings.SaveMenuCurrentPanel(5);
					SetMenuLevelSelectMode(5);
				} 
			}
		}	
	}
	/// <summary>
	/// Hides the GUI button.
	/// </summary>
	/// <param name="buttonToHide">Button to hide.</param>
	private void HideGUIButton(Transform buttonToHide){
		// Hiding moves the object 99999 units left, and x below -200 marks it as hidden, so hiding
		// twice has no further effect. Example: x 970 becomes -99029. An object placed left of
		// -200 in the scene would already count as hidden.
		if(buttonToHide == null){
			return;
		}
		if(buttonToHide.position.x > -200.0f){
			buttonToHide.position = new Vector3(buttonToHide.position.x - 99999.0f,buttonToHide.position.y,buttonToHide.position.z);				
		}	
	}

	/// <summary>
	/// Shows the GUI button.
	/// </summary>
	/// <param name="buttonToShow">Button to show.</param>
	private void ShowGUIButton(Transform buttonToShow){
		// Reverses HideGUIButton. Only an object left of x -200 is moved back by 99999, so showing
		// a visible object does nothing, and -99029 returns to 970.
		if(buttonToShow == null){
			return;
		}
		if(buttonToShow.position.x < -200.0f){
			buttonToShow.position = new Vector3(buttonToShow.position.x + 99999.0f,buttonToShow.position.y,buttonToShow.position.z);				
		}	
	}
#endregion	
#region button input
	/// <summary>
	/// Checks the button down.
	/// </summary>
	/// <returns><c>true</c>, if button down was checked, <c>false</c> otherwise.</returns>
	private bool CheckButtonDown(){
		// Reports a held state, not a down event: mouse button 0 in the editor, any touch on
		// devices.
		if(keysEnabled){
			return Input.GetMouseButton(0);
		} else {
			return Input.touchCount > 0;
		}
	}
#endregion	
#region location dot
	/// <summary>
	/// Sets the location dot position.
	/// </summary>
	/// <param name="locationNumber">Location number.</param>
	private void SetLocationDotPosition(int locationNumber){
		// Values outside 1 to 5 leave the dot where it is.
		if(locationNumber == 1){
			locationMenuSelectedDot.position = new Vector3(locationMenuDot1.position.x,locationMenuDot1.position.y,locationMenuSelectedDot.position.z);		
		} else if (locationNumber == 2){
			locationMenuSelectedDot.position = new Vector3(locationMenuDot2.position.x,locationMenuDot2.position.y,locationMenuSelectedDot.position.z);		
		} else if (locationNumber == 3){
			locationMenuSelectedDot.position = new Vector3(locationMenuDot3.position.x,locationMenuDot3.position.y,locationMenuSelectedDot.position.z);		
		} else if (locationNumber == 4){
			locationMenuSelectedDot.position = new Vector3(locationMenuDot4.position.x,locationMenuDot4.position.y,locationMenuSelectedDot.position.z);		
		} else if (locationNumber == 5){
			locationMenuSelectedDot.position = new Vector3(locationMenuDot5.position.x,locationMenuDot5.position.y,locationMenuSelectedDot.position.z);		
		}	
	}
#endregion	
#region button input
	/// <summary>
	/// Checks for button press.
	/// </summary>
	private bool CheckForButtonPress(){
		// Acts only on the frame Fire1 goes down. The active menu's buttons are tested in order
		// and the first one hit passes its ID to OnButtonPressed; settings toggles are applied
		// here instead. A miss on the main or location menu returns false. Otherwise the press
		// sound plays unless the tap was outside a button, and the result is true.
		tappedOutsideButtons = false;
		if(Input.GetButtonDown("Fire1")){
			if(currentMenuMode == MENU_MAIN){
				if(CheckButtonHit(mainMenuOptionsButton)){
					OnButtonPressed(BUTTON_MAIN_MENU_SETTINGS);
				} else if(CheckButtonHit(mainMenuLeaderboardButton)){
					OnButtonPressed(BUTTON_MAIN_MENU_LEADERBOARD);
				} else if(CheckButtonHit(mainMenuAchievementsButton)){
					OnButtonPressed(BUTTON_MAIN_MENU_ACHIEVEMENTS);
				} else if(CheckButtonHit(mainMenuPlayButton)){
					OnButtonPressed(BUTTON_MAIN_MENU_PLAY);
				} else if(CheckButtonHit(mainMenuVideoLink)){
					OnButtonPressed(BUTTON_MAIN_MENU_VIDEO_LINK);
				} else if(CheckButtonHit(mainMenuNoAds)){
					OnButtonPressed(BUTTON_MAIN_MENU_BUY_NO_ADS);
				}else if(CheckButtonHit(mainMenuMoreGamesButton)){
					OnButtonPressed(BUTTON_MAIN_MENU_EXTRAS);
				} else if(CheckButtonHit(mainMenuGetSkaterButton)){
					OnButtonPressed(BUTTON_MAIN_MENU_MORE_GAMES);				
				} else if(CheckButtonHit(mainMenuBUYNOW)){
					OnButtonPressed(BUTTON_MAIN_MENU_BUYNOW);				
				} else {
					return false;
				}
			} else if(currentMenuMode == MENU_LOCATION){
				// Hitting back also stops touch swipes until the next mode change.
				if(CheckButtonHit(locationMenuBackButton)){
					OnButtonPressed(BUTTON_LOCATION_BACK);
					locationBackButtonPressed = true;
				} else {
					// With the mouse, a panel other than the current one slides into place on the
					// first click and opens on a second click. Panels 1 to 4 ignore clicks while
					// locked; panel 5 and its in-app overlay have no lock test.
					if(keysEnabled){ // PC where user can click on panels
						if(CheckButtonHit(GUI_locationPanel1) && !IsLocationLocked(1)){
							if(currentLocationNumber == 1){
								OnButtonPressed(BUTTON_LOCATION_PANEL_1);
							} else {
								Debug.Log("SLIDING TO 1 STARTED: " + Time.time);
								SlideToLocation(1);
								return false;
							}
						} else if(CheckButtonHit(GUI_locationPanel2) && !IsLocationLocked(2)){
							if(currentLocationNumber == 2){
								OnButtonPressed(BUTTON_LOCATION_PANEL_2);
							} else {
								Debug.Log("SLIDING TO 2 STARTED: " + Time.time);
								SlideToLocation(2);
								return false;
							}						
						} else if(CheckButtonHit(GUI_locationPanel3) && !IsLocationLocked(3)){
							if(currentLocationNumber == 3){
								OnButtonPressed(BUTTON_LOCATION_PANEL_3);
							} else {
								Debug.Log("SLIDING TO 3 STARTED: " + Time.time);
								SlideToLocation(3);
								return false;
							}						
						} else if(CheckButtonHit(GUI_locationPanel4) && !IsLocationLocked(4)){
							if(currentLocationNumber == 4){
								OnButtonPressed(BUTTON_LOCATION_PANEL_4);
							} else {
								Debug.Log("SLIDING TO 4 STARTED: " + Time.time);
								SlideToLocation(4);
								return false;
							}
						} else if(CheckButtonHit(GUI_locationPanel5) || CheckButtonHit(locationMenuPanel5InApp)){
							if(currentLocationNumber == 5){
								OnButtonPressed(BUTTON_LOCATION_PANEL_5);
							} else {
								Debug.Log("SLIDING TO 5 STARTED: " + Time.time);
								SlideToLocation(5);
								return false;
							}						
						} else {
							return false;
						}
					} else {
						// On touch devices, panel taps are resolved by UpdateLocationSwipe and
						// OnDragEnd, so nothing is pressed here and no sound plays.
						return false;
					}
				}
			} else if(currentMenuMode == MENU_BUY_NOW){
				if(CheckButtonHit(buyNowBack)){
					OnButtonPressed(BUTTON_BUYNOW_BACK);				
				} else if(CheckButtonHit(buyNowGetItHere)){
					OnButtonPressed(BUTTON_BUYNOW_GET_IT_HERE);					
				} else {
					// A tap outside the buttons still returns true but plays no press sound.
					tappedOutsideButtons = true;				
				}
			} else if(currentMenuMode == MENU_EXTRAS){
				if(CheckButtonHit(extrasBackButton)){					
					OnButtonPressed(BUTTON_EXTRAS_BACK);	
				} else if(CheckButtonHit(GUI_extrasChangeRide)){	
					// Tapping an item already purchased does nothing.
					if(!GlobalSettings.purchasedSkater){
						OnButtonPressed(BUTTON_EXTRAS_CHANGE_RIDE);	
					}else {
						tappedOutsideButtons = true;			
					}
				} else if(CheckButtonHit(GUI_extrasRaceTheAce)){
					if(!GlobalSettings.purchasedRace){
						OnButtonPressed(BUTTON_EXTRAS_RACE_THE_ACE);	
					}else {
						tappedOutsideButtons = true;			
					}
				} else if(CheckButtonHit(GUI_extrasUnlockAll)){
					if(!GlobalSettings.purchasedUnlockAll){					
						OnButtonPressed(BUTTON_EXTRAS_UNLOCK_ALL);	
					}else {
						tappedOutsideButtons = true;			
					}
				} else {
					tappedOutsideButtons = true;
				}
			} else if(currentMenuMode == MENU_SETTINGS){										
				if(CheckButtonHit(settingsBackButton)){
					OnButtonPressed(BUTTON_SETTINGS_BACK);				
				} else if(CheckButtonHit(settingsControlsPanelAuto)){
					OnButtonPressed(BUTTON_SETTINGS_CONTROLS_AUTO);
				} else if(CheckButtonHit(settingsInAppButton)){
					OnButtonPressed(BUTTON_SETTINGS_IN_APP);
				} else if(CheckButtonHit(settingsControlsPanelManual)){
					OnButtonPressed(BUTTON_SETTINGS_CONTROLS_MANUAL);
				} else if(CheckButtonHit(settingsChooseSkater)){
					OnButtonPressed(BUTTON_SETTINGS_CHOOSE_SKATER);
				} else if(CheckButtonHit(settingsChooseBMX)){
					OnButtonPressed(BUTTON_SETTINGS_CHOOSE_BMX);
				} else if(CheckButtonHit(settingsMusicButton)){				
					OnButtonPressed(BUTTON_SETTINGS_MUSIC);
				} else if(CheckButtonHit(settingsInfoButton)){				
					OnButtonPressed(BUTTON_SETTINGS_INFO);				
				} else if(CheckButtonHit(settingsOnOffSoundButton)){
					// Turning sound off stops the shared music; turning it on plays the music and
					// keeps it across scenes. The switch click plays even right after sound is
					// turned off, and each toggle is saved at once.
					if(GlobalSettings.soundEnabled){
						settingsOnOffSoundButton.GetComponent<Renderer>().material = offButtonMaterial;
						GlobalSettings.soundEnabled = false;
						StopAllSounds();				
					} else {
						settingsOnOffSoundButton.GetComponent<Renderer>().material = onButtonMaterial;
						GlobalSettings.soundEnabled = true;
						PlayAudio(GlobalSettings.soundMenuMusic); 
						DontDestroyOnLoad(GlobalSettings.soundMenuMusic);		
					}
					soundSwitch.GetComponent<AudioSource>().volume = (GlobalSettings.soundVolume/100)*1;
					soundSwitch.GetComponent<AudioSource>().Play();	
					tappedOutsideButtons = true;					
					GlobalSettings.SaveLevelSelectUserData();
				} else if(CheckButtonHit(settingsOnOffScreamButton)){
					if(GlobalSettings.screamEnabled){
						settingsOnOffScreamButton.GetComponent<Renderer>().material = offButtonMaterial;
						GlobalSettings.screamEnabled = false;
					} else {
						settingsOnOffScreamButton.GetComponent<Renderer>().material = onButtonMaterial;
						GlobalSettings.screamEnabled = true;
					}
					soundSwitch.GetComponent<AudioSource>().volume = (GlobalSettings.soundVolume/100)*1;
					soundSwitch.GetComponent<AudioSource>().Play();	
					tappedOutsideButtons = true;					
					GlobalSettings.SaveLevelSelectUserData();
				} else if(CheckButtonHit(settingsOnOffControlsButton)){
					if(GlobalSettings.showControls){
						settingsOnOffControlsButton.GetComponent<Renderer>().material = offButtonMaterial;
						GlobalSettings.showControls = false;
					} else {
						settingsOnOffControlsButton.GetComponent<Renderer>().material = onButtonMaterial;
						GlobalSettings.showControls = true;
					}	
					soundSwitch.GetComponent<AudioSource>().volume = (GlobalSettings.soundVolume/100)*1;
					soundSwitch.GetComponent<AudioSource>().Play();	
					tappedOutsideButtons = true;					
					GlobalSettings.SaveLevelSelectUserData();
				} else {
					tappedOutsideButtons = true;				
				}
			}	
			// Toggles mark the tap as outside the buttons, so only their switch sound plays and
			// not the press sound as well.
			if(!tappedOutsideButtons){
				PlayAudio(soundButtonPress);
			}
			tappedOutsideButtons = false;
			buttonPressedTimer = 0.0f;
			return true;
		// any button pressed
		}	
		return false;
	}
	/// <summary>
	/// Populates the settings menu.
	/// </summary>
	private void PopulateSettingsMenu(){
		// Sets each toggle's material, the control-mode panel and the ride chooser to match the
		// saved settings. Without the skater purchase, the chooser is hidden and the in-app button
		// shown instead.
		if(GlobalSettings.soundEnabled){
			settingsOnOffSoundButton.GetComponent<Renderer>().material = onButtonMaterial;
		} else {
			settingsOnOffSoundButton.GetComponent<Renderer>().material = offButtonMaterial;
		}

		if(GlobalSettings.screamEnabled){
			settingsOnOffScreamButton.GetComponent<Renderer>().material = onButtonMaterial;
		} else {
			settingsOnOffScreamButton.GetComponent<Renderer>().material = offButtonMaterial;
		}

		if(GlobalSettings.showControls){
			settingsOnOffControlsButton.GetComponent<Renderer>().material = onButtonMaterial;
		} else {
			settingsOnOffControlsButton.GetComponent<Renderer>().material = offButtonMaterial;
		}		

		if(GlobalSettings.levelSelectAutoMode){		
			HideGUIButton(settingsControlsPanelManual)	;
			ShowGUIButton(settingsControlsPanelAuto);
		} else {
			ShowGUIButton(settingsControlsPanelManual);
			HideGUIButton(settingsControlsPanelAuto);
		}
		if(GlobalSettings.purchasedSkater){
			ShowGUIButton(settingsChooseBackPanel);
			if(GlobalSettings.useSkater){
				ShowGUIButton(settingsChooseSkater);
				HideGUIButton(settingsChooseBMX);
			} else {
				HideGUIButton(settingsChooseSkater);
				ShowGUIButton(settingsChooseBMX);
			}
			HideGUIButton(settingsInAppButton);
		} else {
			HideGUIButton(settingsChooseBackPanel);
			HideGUIButton(settingsChooseSkater);
			HideGUIButton(settingsChooseBMX);
			ShowGUIButton(settingsInAppButton);
		}
	}

	/// <summary>
	/// Raises the button pressed event.
	/// </summary>
	/// <param name="buttonID">Button I.</param>
	private void OnButtonPressed(int buttonID){
		// Tints the hit button and records its ID, and Update runs UpdateButtonPressed from the
		// next frame on. Panel 5 tints both its panel and its in-app overlay.
		if(buttonID == BUTTON_MAIN_MENU_PLAY){
			mainMenuPlayButton.GetComponent<Renderer>().material.color = buttonPressedColor;				
		} else if(buttonID == BUTTON_MAIN_MENU_ACHIEVEMENTS){
			mainMenuAchievementsButton.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_MAIN_MENU_LEADERBOARD){
			mainMenuLeaderboardButton.GetComponent<Renderer>().material.color = buttonPressedColor;		
		} else if(buttonID == BUTTON_MAIN_MENU_SETTINGS){
			mainMenuOptionsButton.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_MAIN_MENU_EXTRAS){
			mainMenuMoreGamesButton.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_MAIN_MENU_MORE_GAMES){
			mainMenuGetSkaterButton.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_MAIN_MENU_VIDEO_LINK){
			mainMenuVideoLink.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_MAIN_MENU_BUY_NO_ADS){
			mainMenuNoAds.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_LOCATION_BACK){
			locationMenuBackButton.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_LOCATION_PANEL_1){
			GUI_locationPanel1.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_LOCATION_PANEL_2){
			GUI_locationPanel2.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_LOCATION_PANEL_3){
			GUI_locationPanel3.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_LOCATION_PANEL_4){
			GUI_locationPanel4.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_LOCATION_PANEL_5){
			GUI_locationPanel5.GetComponent<Renderer>().material.color = buttonPressedColor;
			locationMenuPanel5InApp.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_MAIN_MENU_BUYNOW){
			mainMenuBUYNOW.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_BUYNOW_BACK){
			buyNowBack.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_BUYNOW_GET_IT_HERE){
			buyNowGetItHere.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_SETTINGS_BACK){
			settingsBackButton.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_SETTINGS_MUSIC){
			settingsMusicButton.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_SETTINGS_INFO){
			settingsInfoButton.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_EXTRAS_BACK){
			extrasBackButton.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_EXTRAS_CHANGE_RIDE){
			GUI_extrasChangeRide.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_EXTRAS_RACE_THE_ACE){
			GUI_extrasRaceTheAce.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_EXTRAS_UNLOCK_ALL){
			GUI_extrasUnlockAll.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_SETTINGS_CONTROLS_AUTO){
			settingsControlsPanelAuto.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_SETTINGS_IN_APP){
			settingsInAppButton.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_SETTINGS_CONTROLS_MANUAL){
			settingsControlsPanelManual.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_SETTINGS_CHOOSE_SKATER){
			settingsChooseSkater.GetComponent<Renderer>().material.color = buttonPressedColor;
		} else if(buttonID == BUTTON_SETTINGS_CHOOSE_BMX){
			settingsChooseBMX.GetComponent<Renderer>().material.color = buttonPressedColor;
		}
		currentButtonID = buttonID;
		buttonPressed = true;
	}

	/// <summary>
	/// Resets the button colours.
	/// </summary>
	private void ResetButtonColours(){
		// Restores every button renderer, the generated extras and location panels included, so it
		// must run after CreateGeneratedSprites. It also ends the pending press.
		mainMenuPlayButton.GetComponent<Renderer>().material.color = buttonReleasedColor;
		mainMenuAchievementsButton.GetComponent<Renderer>().material.color = buttonReleasedColor;
		mainMenuLeaderboardButton.GetComponent<Renderer>().material.color = buttonReleasedColor;		
		mainMenuMoreGamesButton.GetComponent<Renderer>().material.color = buttonReleasedColor;
		mainMenuGetSkaterButton.GetComponent<Renderer>().material.color = buttonReleasedColor;
		mainMenuOptionsButton.GetComponent<Renderer>().material.color = buttonReleasedColor;
		mainMenuVideoLink.GetComponent<Renderer>().material.color = buttonReleasedColor;
		mainMenuNoAds.GetComponent<Renderer>().material.color = buttonReleasedColor;
		locationMenuBackButton.GetComponent<Renderer>().material.color = buttonReleasedColor;
		GUI_locationPanel1.GetComponent<Renderer>().material.color = buttonReleasedColor;
		GUI_locationPanel2.GetComponent<Renderer>().material.color = buttonReleasedColor;
		GUI_locationPanel3.GetComponent<Renderer>().material.color = buttonReleasedColor;
		GUI_locationPanel4.GetComponent<Renderer>().material.color = buttonReleasedColor;
		GUI_locationPanel5.GetComponent<Renderer>().material.color = buttonReleasedColor;
		locationMenuPanel5InApp.GetComponent<Renderer>().material.color = buttonReleasedColor;
		mainMenuBUYNOW.GetComponent<Renderer>().material.color = buttonReleasedColor;
		buyNowBack.GetComponent<Renderer>().material.color = buttonReleasedColor;
		buyNowGetItHere.GetComponent<Renderer>().material.color = buttonReleasedColor;
		settingsControlsPanelAuto.GetComponent<Renderer>().material.color = buttonReleasedColor;
		settingsControlsPanelManual.GetComponent<Renderer>().material.color = buttonReleasedColor;
		settingsChooseSkater.GetComponent<Renderer>().material.color = buttonReleasedColor;
		settingsChooseBMX.GetComponent<Renderer>().material.color = buttonReleasedColor;
		settingsInAppButton.GetComponent<Renderer>().material.color = buttonReleasedColor;
		settingsBackButton.GetComponent<Renderer>().material.color = buttonReleasedColor;
		settingsMusicButton.GetComponent<Renderer>().material.color = buttonReleasedColor;
		settingsInfoButton.GetComponent<Renderer>().material.color = buttonReleasedColor;				
		extrasBackButton.GetComponent<Renderer>().material.color = buttonReleasedColor;
		GUI_extrasChangeRide.GetComponent<Renderer>().material.color = buttonReleasedColor;
		GUI_extrasRaceTheAce.GetComponent<Renderer>().material.color = buttonReleasedColor;
		GUI_extrasUnlockAll.GetComponent<Renderer>().material.color = buttonReleasedColor;				
		buttonPressed = false;		
	}
#endregion	
#region jump to locations	
	/// <summary>
	/// Jumps to location.
	/// </summary>
	/// <param name="locationNumber">Location number.</param>
	private void JumpToLocation(int locationNumber){

		// Puts the camera on a panel at once and makes that panel current; the page dot is moved
		// separately. All panels share y 0, so panel 1's y is used for every one.
		if(locationNumber == 1){
			locationMenuCamera.transform.position = new Vector3(GUI_locationPanel1.transform.position.x, GUI_locationPanel1.transform.position.y, locationMenuCamera.transform.position.z);
			currentLocationNumber = 1;
		} else if(locationNumber == 2){
			locationMenuCamera.transform.position = new Vector3(GUI_locationPanel2.transform.position.x, GUI_locationPanel1.transform.position.y, locationMenuCamera.transform.position.z);
			currentLocationNumber = 2;
		} else if(locationNumber == 3){
			locationMenuCamera.transform.position = new Vector3(GUI_locationPanel3.transform.position.x, GUI_locationPanel1.transform.position.y, locationMenuCamera.transform.position.z);
			currentLocationNumber = 3;
		} else if(locationNumber == 4){
			locationMenuCamera.transform.position = new Vector3(GUI_locationPanel4.transform.position.x, GUI_locationPanel1.transform.position.y, locationMenuCamera.transform.position.z);
			currentLocationNumber = 4;
		} else if(locationNumber == 5){
			locationMenuCamera.transform.position = new Vector3(GUI_locationPanel5.transform.position.x, GUI_locationPanel1.transform.position.y, locationMenuCamera.transform.position.z);
			currentLocationNumber = 5;
		}
	}

	/// <summary>
	/// Slides to location.
	/// </summary>
	/// <param name="locationNumber">Location number.</param>
	private void SlideToLocation(int locationNumber){
		// Starts an animated slide from the camera's current position to the panel and marks the
		// panel current straight away, before the slide ends. Numbers outside 1 to 5 do nothing.
		if(locationNumber == 1){
			locationCameraStartPos = locationMenuCamera.transform.position;
			locationCameraEndPos = new Vector3(GUI_locationPanel1.transform.position.x, GUI_locationPanel1.transform.position.y, locationMenuCamera.transform.position.z);
			slidingToLocation = true;
			slidingToLocationNumber = 1;
			currentLocationNumber = 1;
		} else if(locationNumber == 2){
			locationCameraStartPos = locationMenuCamera.transform.position;
			locationCameraEndPos = new Vector3(GUI_locationPanel2.transform.position.x, GUI_locationPanel1.transform.position.y, locationMenuCamera.transform.position.z);
			slidingToLocation = true;
			slidingToLocationNumber = 2;
			currentLocationNumber = 2;
		} else if(locationNumber == 3){
			locationCameraStartPos = locationMenuCamera.transform.position;
			locationCameraEndPos = new Vector3(GUI_locationPanel3.transform.position.x, GUI_locationPanel1.transform.position.y, locationMenuCamera.transform.position.z);
			slidingToLocation = true;
			slidingToLocationNumber = 3;
			currentLocationNumber = 3;
		} else if(locationNumber == 4){
			locationCameraStartPos = locationMenuCamera.transform.position;
			locationCameraEndPos = new Vector3(GUI_locationPanel4.transform.position.x, GUI_locationPanel1.transform.position.y, locationMenuCamera.transform.position.z);
			slidingToLocation = true;
			slidingToLocationNumber = 4;
			currentLocationNumber = 4;
		} else if(locationNumber == 5){
			locationCameraStartPos = locationMenuCamera.transform.position;
			locationCameraEndPos = new Vector3(GUI_locationPanel5.transform.position.x, GUI_locationPanel1.transform.position.y, locationMenuCamera.transform.position.z);
			slidingToLocation = true;
			slidingToLocationNumber = 5;
			currentLocationNumber = 5;
		}
	}

	/// <summary>
	/// Updates the sliding to location.
	/// </summary>
	private void UpdateSlidingToLocation(){
		// Direction is worked out again every frame, and the speed is 750 units per second, so a
		// slide from 670 to 970 takes 0.4 seconds. When the camera already sits on the target, the
		// previous direction is reused and the end check passes on the first frame.
		if(locationCameraEndPos.x < locationMenuCamera.transform.position.x){
			slidingLeft = true;
			slidingAmount = -750.0f;
		} else if(locationCameraEndPos.x > locationMenuCamera.transform.position.x){	
			slidingLeft = false;
			slidingAmount = 750.0f;
		}
		
		locationMenuCamera.transform.position = new Vector3 (locationMenuCamera.transform.position.x + (slidingAmount * Time.deltaTime), locationMenuCamera.transform.position.y, locationMenuCamera.transform.position.z);
		
		// On reaching or passing the target, the camera snaps exactly onto it, which removes any
		// overshoot from a long frame, and the page dot is updated.
		if((locationMenuCamera.transform.position.x <= locationCameraEndPos.x && slidingLeft) || (locationMenuCamera.transform.position.x >= locationCameraEndPos.x && !slidingLeft)){
			locationMenuCamera.transform.position = locationCameraEndPos;
			slidingToLocation = false;
			notDragging = false;
			currentLocationNumber = slidingToLocationNumber;
			SetLocationDotPosition(slidingToLocationNumber);
		}
	}
#endregion		 	
#region button hit logic	
	/// <summary>
	/// Checks the button hit.
	/// </summary>
	/// <returns><c>true</c>, if button hit was checked, <c>false</c> otherwise.</returns>
	/// <param name="buttonCheck">Button check.</param>
	private bool CheckButtonHit(Transform buttonCheck){
		// Casts from the mouse position through Camera.main, the camera tagged MainCamera, not the
		// active menu camera. Only the nearest collider counts, so a button covered by another
		// collider along the ray is not hit. The generated sprites get MeshColliders so this ray
		// can find them.
		Vector2 touchPos = Input.mousePosition;
		Ray buttonTouchRay = Camera.main.ScreenPointToRay(touchPos);
		
		RaycastHit touchedButton;			
		if(Physics.Raycast(buttonTouchRay,out touchedButton)){
			if((touchedButton.transform).Equals(buttonCheck)){
				return true;
			} 
		}
		return false;
	}

	/// <summary>
	/// Checks the hit location panel.
	/// </summary>
	/// <returns><c>true</c>, if location panel hit was checked, <c>false</c> otherwise.</returns>
	private bool CheckLocationPanelHit(){
		// Tests panels 1 to 5 in order; 1 to 4 must be unlocked and 5 has no lock test. The press
		// sound plays here only on touch devices, where CheckForButtonPress does not handle
		// location taps.
		bool hitLocationPanel = false;
		if(CheckButtonHit(GUI_locationPanel1) && !IsLocationLocked(1)){
			OnButtonPressed(BUTTON_LOCATION_PANEL_1);				
			hitLocationPanel = true;
		} else if(CheckButtonHit(GUI_locationPanel2)  && !IsLocationLocked(2)){
			OnButtonPressed(BUTTON_LOCATION_PANEL_2);							
			hitLocationPanel = true;
		} else if(CheckButtonHit(GUI_locationPanel3)  && !IsLocationLocked(3)){
			OnButtonPressed(BUTTON_LOCATION_PANEL_3);						
			hitLocationPanel = true;
		} else if(CheckButtonHit(GUI_locationPanel4)  && !IsLocationLocked(4)){
			OnButtonPressed(BUTTON_LOCATION_PANEL_4);						
			hitLocationPanel = true;
		} else if(CheckButtonHit(GUI_locationPanel5)){
			OnButtonPressed(BUTTON_LOCATION_PANEL_5);						
			hitLocationPanel = true;
		} else {
			hitLocationPanel = false;
		}
		if(hitLocationPanel && !keysEnabled){
			PlayAudio(soundButtonPress);
		}
		return hitLocationPanel;
	}
#endregion
#region audi/video control	
	/// <summary>
	/// Plaies the audio.
	/// </summary>
	/// <param name="audioObj">Audio object.</param>
	private void PlayAudio(GameObject audioObj){		
		// Nothing plays while sound is disabled. The volume is set again from soundVolume before
		// each play.
		if(GlobalSettings.soundEnabled){
			audioObj.GetComponent<AudioSource>().volume = (GlobalSettings.soundVolume/100)*1;
			audioObj.GetComponent<AudioSource>().Play();			
		}
	}
#endregion	
#region swipe 
	/// <summary>
	/// Updates the location swipe.
	/// </summary>
	private void UpdateLocationSwipe(){
		// Handles touch swipes. A Began touch is ignored; the first Moved touch starts a drag tied
		// to its finger and keeps moving the strip. A release by that finger ends the drag, while
		// a release by any other finger, such as a tap that never moved, is tested as a panel tap.
		// Example: a tap with finger 0 while draggingFingerID is -1 goes to CheckLocationPanelHit.
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch(i);
			int currentFingerID = touch.fingerId;
			
			if(touch.phase == TouchPhase.Began){
			   continue;			   
			}	else if (touch.phase == TouchPhase.Moved)  {			
				// MOVING	
				if(!notDragging){	
					Debug.Log("moving");
					if(CheckButtonHit(GUI_locationPanel1)){
						locationPanelTouchedID = 1;
					}
					if(!dragging){
						OnDragStart();
						dragging = true;
						draggingFingerID = currentFingerID;
					}
					UpdateLocationDrag();
				}
			} else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {		 	
				// DRAG END
				if(currentFingerID == draggingFingerID){					
					// Ending through OnDragEnd lets a barely moved drag still count as a panel
					// tap; the finger is cleared afterwards.
					OnDragEnd();
					draggingFingerID = -1;
				} else {
					// dont want to cancel the drag
					CheckLocationPanelHit();
				}
			}		
		}
	}
#endregion	
#region stop audio on quit
	/// <summary>
	/// Stops all sounds.
	/// </summary>
	private void StopAllSounds(){	
		// Stops only the shared menu music; other sound objects are left alone.
		GlobalSettings.soundMenuMusic.GetComponent<AudioSource>().Stop();				
	}
#endregion 
#region menu system
	/// <summary>
	/// Disables the all cameras.
	/// </summary>
	private void DisableAllCameras(){
		mainMenuCamera.enabled = false;
		locationMenuCamera.enabled = false;
		settingsMenuCamera.enabled = false;
		extrasMenuCamera.enabled = false;
		upgradeMenuCamera.enabled = false;
	}

	/// <summary>
	/// Sets the menu mode.
	/// </summary>
	/// <param name="menuMode">Menu mode.</param>
	private void SetMenuMode(int menuMode){
		// Each handled mode disables every menu camera, enables its own camera and records it. The
		// main menu shows the buy-now button only in lite builds. Any other value changes nothing
		// except the back-button flag.
		locationBackButtonPressed = false;
		if(menuMode == MENU_MAIN){
			DisableAllCameras();
			mainMenuCamera.enabled = true;
			currentCam = mainMenuCamera;
			currentMenuMode = menuMode;		
			if(GlobalSettings.liteMode){
				ShowGUIButton(mainMenuBUYNOW);
			} else {
				HideGUIButton(mainMenuBUYNOW);			
			}
		} else if(menuMode == MENU_LOCATION){
			DisableAllCameras();
			locationMenuCamera.enabled = true;
			currentCam = locationMenuCamera;
			currentMenuMode = menuMode;
		} else if(menuMode == MENU_SETTINGS){
			DisableAllCameras();
			settingsMenuCamera.enabled = true;
			currentCam = settingsMenuCamera;
			currentMenuMode = menuMode;
		} else if(menuMode == MENU_EXTRAS){
			DisableAllCameras();
			extrasMenuCamera.enabled = true;
			currentCam = extrasMenuCamera;
			currentMenuMode = menuMode;
		} else if(menuMode == MENU_BUY_NOW){
			DisableAllCameras();
			upgradeMenuCamera.enabled = true;
			currentCam = upgradeMenuCamera;
			currentMenuMode = menuMode;			
		}	
	}
#endregion	
#region loading in game 
	/// <summary>
	/// Loads the in game.
	/// </summary>
	private void LoadInGame(){
		// Clears race mode and resets the level-select game before loading the game scene
		// asynchronously. The loading panel is moved under the location camera only from the
		// location menu; the main-menu path moves it before calling this.
		GlobalSettings.raceMode = false;
		showLoadingIngame = true;
		if(currentMenuMode == MENU_LOCATION){
			loadingPanelParent.position = new Vector3(locationMenuCamera.transform.position.x,locationMenuCamera.transform.position.y,loadingPanelParent.position.z);
		}
		
		GlobalSettings.ResetLevelSelectGame();
		Application.LoadLevelAsync(GlobalSettings.SCENE_INGAME);
	}

	/// <summary>
	/// Updates the loading screen.
	/// </summary>
	private void UpdateLoadingInGame(){
		// Adds a dot every 0.6 seconds, going 1, 2, 3, 4 dots and then back to 1, so a full cycle
		// takes 2.4 seconds.
		animateTimer += Time.deltaTime;
		if(animateTimer > animateDelay){
			dotCount++;
			if(dotCount == 1){
				loadText = "Loading.";
			} else if (dotCount == 2){
				loadText = "Loading..";
			} else if (dotCount == 3){
				loadText = "Loading...";
			} else if (dotCount == 4){
				loadText = "Loading....";
				dotCount = 0;	
			}	
			animateTimer = 0.0f;
		}

		loadingTextMesh.text = loadText;
    }
#endregion	
#region mesh generation
  	/// <summary>
	/// Creates the quad mesh.
	/// </summary>
	/// <returns>The quad mesh.</returns>
	/// <param name="labelText">Label text.</param>
	/// <param name="pos">Position.</param>
	/// <param name="quadWidth">Quad width.</param>
	/// <param name="quadHeight">Quad height.</param>
	/// <param name="objMaterial">Object material.</param>
	/// <param name="atlasCoords">Atlas coordinates.</param>
	/// <param name="textureWidth">Texture width.</param>
	/// <param name="textureHeight">Texture height.</param>
	/// <param name="useShader">Use shader.</param>
	public GameObject CreateQuadMesh(string labelText,Vector3 pos, float quadWidth, float quadHeight, Material objMaterial, float[] atlasCoords,float textureWidth,float textureHeight,Shader useShader){
		// Builds a textured quad of quadWidth by quadHeight, centred on its pivot, that shows one
		// rectangle of an atlas. The shader is set on the shared material, so every quad using
		// that material ends up with the last shader assigned; null selects Transparent/Diffuse.
		GameObject quadObj = new GameObject(labelText);
		quadObj.AddComponent(typeof(MeshRenderer));					
		
		Vector3[] vertices = new Vector3[4];
		Vector2[] uv = new Vector2[4];
		int[] tris = new int[6];			

		// Filtering and anisotropy are set on the shared texture, so they apply to every object
		// that uses it.
		quadObj.GetComponent<Renderer>().sharedMaterial = objMaterial;		
		quadObj.GetComponent<Renderer>().sharedMaterial.mainTexture.filterMode = FilterMode.Bilinear;
		quadObj.GetComponent<Renderer>().sharedMaterial.mainTexture.anisoLevel = 0;		
		if(useShader != null){
			quadObj.GetComponent<Renderer>().sharedMaterial.shader = useShader;
		} else {
			quadObj.GetComponent<Renderer>().sharedMaterial.shader = Shader.Find ("Transparent/Diffuse");
		}
		MeshFilter meshfilter =  quadObj.AddComponent(typeof(MeshFilter)) as MeshFilter;		
		
		Mesh m = new Mesh();

		meshfilter.mesh = m;
		
		// Vertices run top-left, top-right, bottom-right, bottom-left.
		Vector3 topLeft = new Vector3(-quadWidth / 2.0f,quadHeight / 2.0f,0);
				
		vertices[0] = topLeft;
		vertices[1] = topLeft + new Vector3(quadWidth,0.0f,0.0f);
		vertices[2] = topLeft + new Vector3(quadWidth,-quadHeight,0.0f);
		vertices[3] = topLeft + new Vector3(0.0f,-quadHeight,0.0f);		
		
		// Atlas pixels are counted from the top and UVs from the bottom, so y is flipped. Example:
		// coords 0,0,512,512 on a 1024 atlas give x from 0 to 0.5 and y from 1 at the top to 0.5
		// at the bottom.
		float minUV_X = atlasCoords[0]/textureWidth;
		float minUV_Y = 1.0f-atlasCoords[1]/textureHeight;		
		float maxUV_X = atlasCoords[2]/textureWidth;
		float maxUV_Y = 1.0f-atlasCoords[1]/textureHeight;		
		float maxUV_X2 = atlasCoords[2]/textureWidth;
		float maxUV_Y2 = 1.0f-atlasCoords[3]/textureHeight;
		float minUV_X2 = atlasCoords[0]/textureWidth;
		float minUV_Y2 = 1.0f-atlasCoords[3]/textureHeight;
		
		
		uv[0] = new Vector2(minUV_X,minUV_Y);
		uv[1] = new Vector2(maxUV_X,maxUV_Y);
		uv[2] = new Vector2(maxUV_X2,maxUV_Y2);
		uv[3] = new Vector2(minUV_X2,minUV_Y2);	
		
		// Two triangles, 0-1-2 and 2-3-0, wound clockwise as seen looking along +z, which Unity
		// renders as the front face.
		tris[0] = 0;
		tris[1] = 1;
		tris[2] = 2;
		tris[3] = 2;		
		tris[4] = 3;
		tris[5] = 0;
						
		m.vertices = vertices;
		m.uv = uv;	
		m.triangles = tris;	
				
		// Normals are needed by a lit shader such as Transparent/Diffuse.
		m.RecalculateNormals();
		
		quadObj.transform.position = pos;
		
		return quadObj;
	}

	/// <summary>
	/// Creates the generated sprites.
	/// </summary>
	public void CreateGeneratedSprites(){
		/*
			COORS: 
			mins   maxs
			--------------------
			| 0,0    512,512   |
			| 512,0  1024,512  |
			| 0,512  512,1024  |
			| 512,512 1024,1024|
			--------------------
		*/			
		
		// EXTRAS GUI
		GameObject genSpriteObj = CreateQuadMesh("GEN_EXTRAS_CHANGE_RIDE",new Vector3(centerX - 110,centerY + 12,-1), 210, 200,inGameGuiAtlasMaterial,guiExtrasChangeRideCoords,1024,1024,null);
		// Each sprite gets a MeshCollider so CheckButtonHit's raycast can find it. The extras
		// items sit at z -1 around centerX and centerY.
		genSpriteObj.AddComponent<MeshCollider>();
		GUI_extrasChangeRide = genSpriteObj.transform;
		
		genSpriteObj = CreateQuadMesh("GEN_EXTRAS_RACE_ACE",new Vector3(centerX + 110,centerY + 12,-1), 210, 200,inGameGuiAtlasMaterial,guiExtrasRaceTheAceCoords,1024,1024,null);
		genSpriteObj.AddComponent<MeshCollider>();
		GUI_extrasRaceTheAce = genSpriteObj.transform;
		
		genSpriteObj = CreateQuadMesh("GEN_EXTRAS_UNLOCK_ALL",new Vector3(centerX,centerY - 133,-1), 425, 75,inGameGuiAtlasMaterial,guiExtrasUnlockAllCoords,1024,1024,null);
		genSpriteObj.AddComponent<MeshCollider>();
		GUI_extrasUnlockAll = genSpriteObj.transform;

		genSpriteObj = CreateQuadMesh("GEN_EXTRAS_TITLE",new Vector3(centerX + 30,centerY + 145,-1), 240, 60,inGameGuiAtlasMaterial,guiExtrasTitleCoords,1024,1024,null);
		genSpriteObj.AddComponent<MeshCollider>();
		GUI_extrasTitle = genSpriteObj.transform;
		
		// TICKS AND CROSSES
		genSpriteObj = CreateQuadMesh("GEN_PURCHASED_TEXT_CHANGE_RIDE",new Vector3(centerX - 110,centerY + 12, -2), 200, 50, inGameGuiAtlasMaterial, guiExtrasPurchasedCoords, 1024,1024, null);			
		// The purchased marks sit at z -2 over their extras items; the first two are turned 35
		// degrees about z. HideShowPurchasedGraphics shows or hides all three.
		genSpriteObj.AddComponent<MeshCollider>();
		GUI_extrasPurchasedChangeRide = genSpriteObj.transform;
		GUI_extrasPurchasedChangeRide.localRotation = Quaternion.Euler(0,0,35);
		
		genSpriteObj = CreateQuadMesh("GEN_PURCHASED_TEXT_RACE_ACE",new Vector3(centerX + 110,centerY + 12, -2), 200, 50, inGameGuiAtlasMaterial, guiExtrasPurchasedCoords, 1024,1024, null);			
		genSpriteObj.AddComponent<MeshCollider>();
		GUI_extrasPurchasedRaceTheAce = genSpriteObj.transform;
		GUI_extrasPurchasedRaceTheAce.localRotation = Quaternion.Euler(0,0,35);
		
		genSpriteObj = CreateQuadMesh("GEN_PURCHASED_TEXT_UNLOCK_ALL",new Vector3(centerX + 80,centerY - 133, -2), 200, 50, inGameGuiAtlasMaterial, guiExtrasPurchasedCoords, 1024,1024, null);				
		genSpriteObj.AddComponent<MeshCollider>();
		GUI_extrasPurchasedUnlockAll = genSpriteObj.transform;
		
		// LOCATION PANELS
		float perLocSpreadX = 300.0f;
		float zValue = -0.014f;
		
		// Panels are 300 units apart starting at x 670, so their centres are at 670, 970, 1270,
		// 1570 and 1870. The drag clamp and the snap logic work from these x values.
		Vector3 firstLocation = new Vector3(670.0f,0.0f,zValue);
		Vector3 secondLocation = new Vector3(670.0f + (1*perLocSpreadX),0.0f,zValue);
		Vector3 thirdLocation = new Vector3(670.0f + (2*perLocSpreadX),0.0f,zValue);
		Vector3 fourthLocation = new Vector3(670.0f + (3*perLocSpreadX),0.0f,zValue);
		Vector3 fifthLocation = new Vector3(670.0f + (4*perLocSpreadX),0.0f,zValue);
		
		// Each locked overlay sits 0.06 lower in z than its panel.
		float zFlat = 0.06f;
		
		Vector3 secondLocationLocked = new Vector3(secondLocation.x,secondLocation.y,secondLocation.z - zFlat);
		Vector3 thirdLocationLocked = new Vector3(thirdLocation.x,thirdLocation.y,thirdLocation.z - zFlat);
		Vector3 fourthLocationLocked = new Vector3(fourthLocation.x,fourthLocation.y,fourthLocation.z - zFlat);
		Vector3 fifthLocationLocked = new Vector3(fifthLocation.x,fifthLocation.y,fifthLocation.z - zFlat);
			
		// Panels 1 to 4 each take one 512-pixel quarter of the first 1024 atlas (left-top,
		// right-top, left-bottom, right-bottom), and panel 5 takes the first quarter of the second
		// atlas.
		float[] firstLocationCoords = {0,0,512,512};		
		float[] secondLocationCoords = {512,0,1024,512};
		float[] thirdLocationCoords = {0,512,512,1024};
		float[] fourthLocationCoords = {512,512,1024,1024};
		
		float[] fifthLocationCoords = {0,0,512,512};
		
		genSpriteObj = CreateQuadMesh("GEN_LOCATION_PANEL_1",firstLocation,213, 205, locationPanel1AtlasMaterial, firstLocationCoords,1024,1024,null);			
		genSpriteObj.AddComponent<MeshCollider>();
		GUI_locationPanel1 = genSpriteObj.transform;

		genSpriteObj = CreateQuadMesh("GEN_LOCATION_PANEL_2",secondLocation,213,205, locationPanel1AtlasMaterial ,secondLocationCoords,1024,1024,null);		
		genSpriteObj.AddComponent<MeshCollider>();
		GUI_locationPanel2 = genSpriteObj.transform;
		
		genSpriteObj = CreateQuadMesh("GEN_LOCATION_PANEL_3",thirdLocation,213, 205, locationPanel1AtlasMaterial, thirdLocationCoords,1024,1024,null);			
		genSpriteObj.AddComponent<MeshCollider>();
		GUI_locationPanel3 = genSpriteObj.transform;
	
		genSpriteObj = CreateQuadMesh("GEN_LOCATION_PANEL_4",fourthLocation,213, 205, locationPanel1AtlasMaterial, fourthLocationCoords,1024,1024,null);	
		genSpriteObj.AddComponent<MeshCollider>();
		GUI_locationPanel4 = genSpriteObj.transform;
		
		genSpriteObj = CreateQuadMesh("GEN_LOCATION_PANEL_5",fifthLocation,213, 205, locationPanel2AtlasMaterial, fifthLocationCoords,1024,1024,null);			
		genSpriteObj.AddComponent<MeshCollider>();		
		GUI_locationPanel5 = genSpriteObj.transform;			
		
		// LOCKED LEVELS
		genSpriteObj = CreateQuadMesh("GEN_LOCATION_PANEL_2_LOCKED",secondLocationLocked,213, 205, locationPanel2AtlasMaterial, fourthLocationCoords,1024,1024,null);				
		// All three locked overlays use the same bottom-right quarter of the second atlas; panel 5
		// has no locked overlay.
		genSpriteObj.AddComponent<MeshCollider>();
		GUI_locationPanel2Locked = genSpriteObj.transform;
		
		genSpriteObj = CreateQuadMesh("GEN_LOCATION_PANEL_3_LOCKED",thirdLocationLocked,213, 205, locationPanel2AtlasMaterial, fourthLocationCoords,1024,1024,null);				
		genSpriteObj.AddComponent<MeshCollider>();
		GUI_locationPanel3Locked = genSpriteObj.transform;
		
		genSpriteObj = CreateQuadMesh("GEN_LOCATION_PANEL_4_LOCKED",fourthLocationLocked,213, 205, locationPanel2AtlasMaterial, fourthLocationCoords,1024,1024,null);				
		genSpriteObj.AddComponent<MeshCollider>();	
		GUI_locationPanel4Locked = genSpriteObj.transform;
	}
#endregion
#region application pause
	/// <summary>
	/// Raises the application pause event.
	/// </summary>
	/// <param name="pauseStatus">If set to <c>true</c> pause status.</param>
    public void OnApplicationPause(bool pauseStatus) {
    	// Forwards pause and resume to the ad SDK so it follows the app's lifecycle.
    	if (pauseStatus) {
        	Supersonic.Agent.onPause();
      	} else {
        	Supersonic.Agent.onResume();       		
		}
    }
#endregion
	/// <summary>
	/// Static, so one counter is shared by all instances and survives scene reloads.
	/// </summary>
	public static int adShowCount = 0;
}
