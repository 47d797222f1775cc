/*
 * Runs a menu scene with two panels, each drawn by its own camera: a level-select grid for one
 * location and a race grid split into pages of 15. Start loads saved progress from GlobalSettings,
 * anchors the corner buttons, picks the panel from GlobalSettings.menuCurrentPanelNumber, and
 * clones hidden master templates into slot arrays. Buttons are shown and hidden by shifting their
 * x position far off-screen instead of disabling them. Each frame a tap is raycast, tinted and
 * remembered; after a short hold and release it is dispatched to a level, a race, a page change or
 * the main menu. Every scene change goes through LoadInGame or LoadMainMenu, which set
 * showLoadingIngame so that Update only animates the loading text from then on.
 */
using UnityEngine;
using System;
using System.Collections;

public class MenuScript_B : MonoBehaviour {
	
	/// <summary>
	/// Hidden in Start and not shown again anywhere in this class.
	/// </summary>
	public Transform levelSelectBuyNowIOS;
	
	/// <summary>
	/// SetMenuMode keeps exactly one of these two cameras enabled. LoadInGame and LoadMainMenu also
	/// centre the loading panel on the active one.
	/// </summary>
	public Camera levelSelectMenuCamera;
	public Camera raceMenuCamera;
	public GameObject soundCongratulations;
	
	public Transform levelSelectBackground;
	public Transform levelSelectButtonHighlighted;
	
	/// <summary>
	/// Title materials for locations 1 to 4. SetMenuLevelSelectMode swaps one onto
	/// levelSelectTitle.
	/// </summary>
	public Material levelSelectLocation1Material;
	public Material levelSelectLocation2Material;
	public Material levelSelectLocation3Material;
	public Material levelSelectLocation4Material;
	public Material levelSelectLocationLITEMaterial;
	public Material levelSelectTitleLITEMaterial;
	public Transform racePageNextButton;
	public Transform racePagePrevButton;
	public Transform racePageDotPage1;
	public Transform racePageDotPage2;
	public Transform racePageDotPageSelected;
	public Transform raceHourglass;
	
	public Transform levelSelectTitle;
	
	/// <summary>
	/// Master templates that are cloned into each grid slot. Clones are placed at the master's own
	/// position plus a grid offset, so a master must sit at its normal place while it is being
	/// cloned.
	/// </summary>
	public Transform levelSelectButton_MASTER;
	public Transform levelSelectButtonLocked_MASTER;
	public Transform levelSelectButtonNumber_MASTER;
	
	public Transform raceBackground;
	public GUIText debugStuff;
	
	/// <summary>
	/// Indexed by grid slot. Each level slot gets either an unlocked button with its number or a
	/// locked clone, never both, so the other array stays null at that index.
	/// </summary>
	private Transform[] levelSelectButtons;
	private Transform[] levelSelectButtonsLocked;
	private Transform[] levelSelectNumbers;
	/// <summary>
	/// Fixed at 15 slots that are reused across race pages. A slot may hold both an unlocked and a
	/// locked object, with one of them shifted off-screen.
	/// </summary>
	private Transform[] raceButtons;
	private Transform[] raceButtonsLocked;
	private Transform[] raceNumbers;
	public Transform raceButton_MASTER;
	public Transform raceButtonLocked_MASTER;
	public Transform raceButtonNumber_MASTER;
	public Transform raceBackButton;
	public Transform levelSelectHourglass;
	
	public Transform achievementFlag1Master;
	public Transform achievementFlag2Master;
	public Transform achievementFlag3Master;
	
	public Transform achievementTokenMaster;
	public Transform achievementLivesMaster;
	public Transform achievementScoreMaster;
	
	/// <summary>
	/// One flag clone per slot of the current race page, created on first need and moved or hidden
	/// by RefreshFlags on later pages.
	/// </summary>
	private Transform[] achievementFlag1List = new Transform[15];
	private Transform[] achievementFlag2List = new Transform[15];
	private Transform[] achievementFlag3List = new Transform[15];
	/// <summary>
	/// Earned achievement icons. A new clone is added for every earned icon each time an
	/// achievement builder runs.
	/// </summary>
	private ArrayList achievementTokenList = new ArrayList();
	private ArrayList achievementLivesList = new ArrayList();
	private ArrayList achievementScoreList = new ArrayList();

	public Transform levelSelectBackButton;
	
	public GameObject soundButtonPress;
	public GameObject soundMenuMusicB;		
	
	/// <summary>
	/// Tint applied by OnButtonPressed while a button is held. ResetButtonColours puts the released
	/// colour back on the page arrows.
	/// </summary>
	private Color buttonPressedColor = new Color(0.6F,0.6F,0.6F,1.0F);
	private Color buttonReleasedColor = Color.white;
	/// <summary>
	/// Holds MENU_LEVEL_SELECT or MENU_RACE. It decides which buttons CheckForButtonPress tests and
	/// which camera the loading panel is moved to.
	/// </summary>
	private int currentMenuMode;
	private int MENU_LEVEL_SELECT = 2;
	private int MENU_RACE = 3;
	
	private int BUTTON_NONE = 0;
	
	/// <summary>
	/// IDs 11 to 25 map in order to level slots 0 to 14 and to level numbers 1 to 15 in
	/// UpdateButtonPressed.
	/// </summary>
	private int BUTTON_LEVEL_SELECT_1 = 11;
	private int BUTTON_LEVEL_SELECT_2 = 12;
	private int BUTTON_LEVEL_SELECT_3 = 13;
	private int BUTTON_LEVEL_SELECT_4 = 14;
	private int BUTTON_LEVEL_SELECT_5 = 15;
	private int BUTTON_LEVEL_SELECT_6 = 16;
	private int BUTTON_LEVEL_SELECT_7 = 17;
	private int BUTTON_LEVEL_SELECT_8 = 18;
	private int BUTTON_LEVEL_SELECT_9 = 19;
	private int BUTTON_LEVEL_SELECT_10 = 20;
	private int BUTTON_LEVEL_SELECT_11 = 21;
	private int BUTTON_LEVEL_SELECT_12 = 22;
	private int BUTTON_LEVEL_SELECT_13 = 23;
	private int BUTTON_LEVEL_SELECT_14 = 24;
	private int BUTTON_LEVEL_SELECT_15 = 25;
	private int BUTTON_LEVEL_SELECT_BACK = 26;
	
	/// <summary>
	/// IDs 27 to 41 map in order to race slots 0 to 14. The race number they load also depends on
	/// the current page.
	/// </summary>
	private int BUTTON_RACE_1 = 27;
	private int BUTTON_RACE_2 = 28;
	private int BUTTON_RACE_3 = 29;
	private int BUTTON_RACE_4 = 30;
	private int BUTTON_RACE_5 = 31;
	private int BUTTON_RACE_6 = 32;
	private int BUTTON_RACE_7 = 33;
	private int BUTTON_RACE_8 = 34;
	private int BUTTON_RACE_9 = 35;
	private int BUTTON_RACE_10 = 36;
	private int BUTTON_RACE_11 = 37;
	private int BUTTON_RACE_12 = 38;
	private int BUTTON_RACE_13 = 39;
	private int BUTTON_RACE_14 = 40;
	private int BUTTON_RACE_15 = 41;
	private int BUTTON_RACE_BACK = 42;
	
	private int BUTTON_RACE_PAGE_PREV = 43;
	private int BUTTON_RACE_PAGE_NEXT = 44;
	private int BUTTON_BUY_NOW = 45;
	private int BUTTON_EARN_STOKENS = 46;
	
	private bool notDragging;
	private bool keysEnabled;
	
	/// <summary>
	/// Minimum time in seconds between the press and the action. UpdateButtonPressed also waits
	/// until the mouse button or finger is released.
	/// </summary>
	private float buttonPressedDelay = .2F;
	private float buttonPressedTimer;
	/// <summary>
	/// Set by OnButtonPressed and read once by UpdateButtonPressed after the delay. buttonPressed
	/// chooses which of the two input stages Update runs.
	/// </summary>
	private int currentButtonID;
	private bool buttonPressed;
	
	private bool iPadMode;
	
	private float congratulationsDelay = 4.0F;
	private bool startedCongratulationsTimer;
	private float congratulationsTimer;
	
	private bool confirmPurchase;
	private bool playerClickedOnAchievements;
	private bool playerClickedOnLeaderboards;
	
	bool firstRun = true;
	
	private Texture[] levelSelectBackgroundTextures;
	
	private int callCount = 1;
	private bool debuggingMenu = false; 
	private bool authenticatingThisRound;
	
	/// <summary>
	/// Seconds between each step of the dot animation in UpdateLoadingInGame.
	/// </summary>
	private float animateDelay = .6F;
	private float animateTimer;
	private int dotCount;
	private string loadText = "Loading";
	
	public Transform loadingPanelParent;
	public Transform loadingPanel3DText;
	public Transform loadingPanelProgressPic;
	/// <summary>
	/// Cached in Start from loadingPanel3DText and rewritten every frame once loading begins.
	/// </summary>
	private TextMesh loadingTextMesh;
	/// <summary>
	/// Once true, Update runs only the loading animation and returns, so no further input, music or
	/// back-key handling happens in this scene.
	/// </summary>
	private bool showLoadingIngame;
	
	private bool startMenuMusic;
	private string reviewPromptCancelText = "Later";
	private string reviewPromptOKText = "OK!";
	
	public GUIText debugText;
	private Transform currentIcon;
	private float timeoutTimer;
	private float timeoutDelay = 40;
	
	private bool pausedIpod;
	private int draggingFingerID = -1;
	private bool tappedOutsideButtons;
	
	private int locationPanelTouchedID;
	private bool createdButtons;
	/// <summary>
	/// Setup order matters. Saved data is loaded before any grid is built. Masters are in place
	/// while clones are made and are hidden afterwards. The highlight is positioned only after the
	/// level buttons exist.
	/// </summary>
	void Start(){
		
		// The race masters start hidden. CreateRaceButtons and RefreshFlags show them only while
		// they clone from them.
		HideShowRaceMasterButtons(false);
		
		GlobalSettings.LoadLevelSelectUserData();
		// The play counter grows by one and is saved each time this scene starts.
		GlobalSettings.timesPlayed++;
		GlobalSettings.SaveTimesPlayed();
		
		
		PrepareAudioTrack();
		
		
		if (GlobalSettings.CheckEnoughTimePassedSinceLastInterstitial()){

		}

		// The level arrays take their length from GlobalSettings.numberOfLevelsPerLocation, while
		// the race arrays are fixed at 15 to match the 3 x 5 race grid.
		levelSelectButtons = new Transform[GlobalSettings.numberOfLevelsPerLocation];
		levelSelectButtonsLocked = new Transform[GlobalSettings.numberOfLevelsPerLocation];
		levelSelectNumbers = new Transform[GlobalSettings.numberOfLevelsPerLocation];
		raceButtons = new Transform[15];
		raceButtonsLocked = new Transform[15];
		raceNumbers = new Transform[15];
		
		
		HideGUIButton(loadingPanelParent);
		// The loading panel starts hidden. Its text mesh is cached here for UpdateLoadingInGame.
		loadingTextMesh = (TextMesh)loadingPanel3DText.GetComponent(typeof(TextMesh));
		
		levelSelectBackgroundTextures = new Texture[4];
		
		GlobalSettings.LoadGCAchievements();
		
		// Sign-in to the game service is attempted at most once per run because
		// triedToAuthenticateAlready is a shared flag. It is skipped entirely when INIT_liteMode
		// is set.
		if(!GlobalSettings.triedToAuthenticateAlready && !GlobalSettings.INIT_liteMode){
			authenticatingThisRound = true;
			GlobalSettings.triedToAuthenticateAlready = true;
			
			Prime31.PlayGameServices.authenticate();
		
		}
		
		callCount++;
		
		HideGUIButton(raceHourglass);
		
		// On screens whose width differs from DEVICE_IPAD, the back and prev buttons move 30 units
		// left and next moves 30 units right. The corner anchoring then runs on every device.
		if(GlobalSettings.GetDeviceScreenWidth() == GlobalSettings.DEVICE_IPAD) {
		}else{
			levelSelectBackButton.position = new Vector3(levelSelectBackButton.position.x -30F , levelSelectBackButton.position.y, levelSelectBackButton.position.z);
			raceBackButton.position = new Vector3(raceBackButton.position.x -30F , raceBackButton.position.y, raceBackButton.position.z);
			racePagePrevButton.position = new Vector3(racePagePrevButton.position.x -30F , racePagePrevButton.position.y, racePagePrevButton.position.z);
			racePageNextButton.position = new Vector3(racePageNextButton.position.x + 30F , racePageNextButton.position.y, racePageNextButton.position.z);
		}
		
		// Each button is anchored to a screen corner through the camera that draws its panel, so
		// the race buttons use raceMenuCamera rather than the level-select camera.
		GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_TOP_LEFT, 34, 30 ,levelSelectBackButton, levelSelectMenuCamera);
		GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_TOP_LEFT, 34, 30 ,raceBackButton, raceMenuCamera);
		GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_BOTTOM_LEFT, 44, 24 ,racePagePrevButton, raceMenuCamera);
		GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_BOTTOM_RIGHT, 44, 24 ,racePageNextButton, raceMenuCamera);
		
		// Race flags and achievements must be loaded before SetRacePage, RefreshFlags and
		// CreateAchievements read raceFlags and HasAchievement.
		GlobalSettings.LoadRaceFlags();
		GlobalSettings.LoadAchievements();
		
		// On any panel other than the race panel, the panel number is also used as the current
		// location number.
		if(GlobalSettings.menuCurrentPanelNumber != GlobalSettings.racePanelNumber){
			GlobalSettings.levelSelectCurrentLocationNumber = GlobalSettings.menuCurrentPanelNumber;
		}
		
		DisableAllCameras();
		
		//Ok, lets Setup the menu mode here
		if(GlobalSettings.menuCurrentPanelNumber == GlobalSettings.racePanelNumber){
			SetMenuMode(MENU_RACE);
			if(GlobalSettings.numberOfRacesUnlocked < 16){
				SetRacePage(1);
			}else{
				SetRacePage(GlobalSettings.currentRacePageNumber);
			}
		}else{
			// The masters are hidden only after the buttons and achievements are cloned, because
			// each clone copies its master's current position.
			SetMenuMode(MENU_LEVEL_SELECT);
				CreateLevelSelectButtons(GlobalSettings.levelSelectCurrentLocationNumber);
				CreateAchievements();
				SetMasterButtonsVisible(false);
		}
		
		
		// The hourglass is pushed to a far z value here. LoadSelectedLevel brings it back to -.08
		// when a level starts loading.
		levelSelectHourglass.position = new Vector3(levelSelectHourglass.position.x, levelSelectHourglass.position.y, 9999999F);
		
		
		GlobalSettings.LoadLevelScores();
		
		// In the editor, input comes from the mouse. On a device, CheckButtonDown and
		// GetButtonDownPos read touches instead.
		if(Application.isEditor){
			keysEnabled = true;
		}else{
			keysEnabled = false;
		}
		
		createdButtons = true;
		
		// This call must come after the buttons are built, because it places the highlight at a
		// levelSelectButtons position and, for location 5, rebuilds the race page.
		SetMenuLevelSelectMode(GlobalSettings.menuCurrentPanelNumber);
		
		if(GlobalSettings.GetDeviceScreenWidth() == GlobalSettings.DEVICE_IPAD) {
			iPadMode = true;
		}
		
		HideGUIButton(levelSelectBuyNowIOS);
	}

	/// <summary>
	/// Moves each listed template 999999 units further left from its current x, which is far past
	/// HideGUIButton's -200 test. Every call moves them further.
	/// </summary>
	public void SetMasterButtonsVisible(bool enabled){
		levelSelectButton_MASTER.position = new Vector3(levelSelectButton_MASTER.position.x - 999999F,levelSelectButton_MASTER.position.y,levelSelectButton_MASTER.position.z);
		levelSelectButtonNumber_MASTER.position = new Vector3(levelSelectButtonNumber_MASTER.position.x - 999999F,levelSelectButtonNumber_MASTER.position.y,levelSelectButtonNumber_MASTER.position.z);
		levelSelectButtonLocked_MASTER.position = new Vector3(levelSelectButtonLocked_MASTER.position.x - 999999F,levelSelectButtonLocked_MASTER.position.y,levelSelectButtonLocked_MASTER.position.z);
		achievementScoreMaster.position = new Vector3(achievementScoreMaster.position.x - 999999F,achievementScoreMaster.position.y,achievementScoreMaster.position.z);
		achievementLivesMaster.position = new Vector3(achievementLivesMaster.position.x - 999999F,achievementLivesMaster.position.y,achievementLivesMaster.position.z);
		achievementTokenMaster.position = new Vector3(achievementTokenMaster.position.x - 999999F,achievementTokenMaster.position.y,achievementTokenMaster.position.z);
		achievementFlag1Master.position = new Vector3(achievementFlag1Master.position.x - 999999F,achievementFlag1Master.position.y,achievementFlag1Master.position.z);
		achievementFlag2Master.position = new Vector3(achievementFlag2Master.position.x - 999999F,achievementFlag2Master.position.y,achievementFlag2Master.position.z);
		achievementFlag3Master.position = new Vector3(achievementFlag3Master.position.x - 999999F,achievementFlag3Master.position.y,achievementFlag3Master.position.z);
		raceButtonNumber_MASTER.position = new Vector3(raceButtonNumber_MASTER.position.x - 999999F,raceButtonNumber_MASTER.position.y,raceButtonNumber_MASTER.position.z);
		raceButtonLocked_MASTER.position = new Vector3(raceButtonLocked_MASTER.position.x - 999999F,raceButtonLocked_MASTER.position.y,raceButtonLocked_MASTER.position.z);
	}

	/// <summary>
	/// The first scene to run adopts its own music object as the shared
	/// GlobalSettings.soundMenuMusic and keeps it alive across scene loads; later scenes keep using
	/// that object. Because Update calls this every frame, changing soundEnabled stops or restarts
	/// the music within one frame, and Play is called only when the music is not already playing,
	/// so it never restarts mid-track.
	/// </summary>
	private void PrepareAudioTrack(){
		
		if(GlobalSettings.soundMenuMusic == null){
			GlobalSettings.soundMenuMusic = soundMenuMusicB;
			DontDestroyOnLoad(GlobalSettings.soundMenuMusic);
		}
		
		if(GlobalSettings.soundEnabled){
			if(IsIpodMusicPlaying()) {
				GlobalSettings.soundMenuMusic.GetComponent<AudioSource>().Stop();
			} else {
			if(!GlobalSettings.soundMenuMusic.GetComponent<AudioSource>().isPlaying)
				GlobalSettings.soundMenuMusic.GetComponent<AudioSource>().Play();}
			
		}else{
			GlobalSettings.soundMenuMusic.GetComponent<AudioSource>().Stop();
		}
  }
	
	/// <summary>
	/// Compares the pressed label with the two prompt texts. OK opens the review link and sets
	/// askedForReviewCount to 999999, which keeps Update's review checks, which need a count of 0
	/// or 1, from ever matching again. "Later" leaves the count as it is.
	/// </summary>
	void alertButtonClicked(string buttonText){
		if(buttonText.Equals(reviewPromptOKText)){
			Application.OpenURL(GlobalSettings.reviewLink);
			GlobalSettings.askedForReviewCount = 999999;
			GlobalSettings.SaveAskedForReviewCount();
		}else if(buttonText.Equals(reviewPromptCancelText)){
		}
	}
	
	/// <summary>
	/// Builds the 2 x 4 lite grid, spaced 120 across and -70 down and raised by 15. Row is used as
	/// the location index and column as the level within it. For example, if
	/// numberOfLevelsUnlocked[1] is 2, cards 4 and 5 get buttons labelled "5" and "6", and cards 6
	/// and 7 get locked clones.
	/// </summary>
	void CreateLiteLevelSelectButtons(){
		
		Debug.Log ("LEVELS UNLOCKED LOC1:" + GlobalSettings.numberOfLevelsUnlocked[0]);
		Debug.Log ("LEVELS UNLOCKED LOC2:" + GlobalSettings.numberOfLevelsUnlocked[1]);
		
		float buttonXStep = 120;
		float buttonYStep = -70;

		float scaleSpecial = .9F;
		float yAdjustSpecial = 15;
		
		// The highlight and both templates shrink by .9 on x and z before cloning, so every clone
		// inherits the smaller size. Each call multiplies the scale again.
		levelSelectButtonHighlighted.localScale = new Vector3(levelSelectButtonHighlighted.localScale.x * scaleSpecial, levelSelectButtonHighlighted.localScale.y, levelSelectButtonHighlighted.localScale.z * scaleSpecial);
		levelSelectButtonLocked_MASTER.localScale = new Vector3(levelSelectButtonLocked_MASTER.localScale.x * scaleSpecial, levelSelectButtonLocked_MASTER.localScale.y, levelSelectButtonLocked_MASTER.localScale.z * scaleSpecial);
		levelSelectButton_MASTER.localScale = new Vector3(levelSelectButton_MASTER.localScale.x * scaleSpecial, levelSelectButton_MASTER.localScale.y, levelSelectButton_MASTER.localScale.z * scaleSpecial);
		
		int cardCount = 0;
		float x = 0;
		float y = 0;
		bool levelLocked = true;
		int trueRow = 0;
		int trueCol = 0;
		
		for (int row = 0; row < 2; row ++){
			y = row * buttonYStep + yAdjustSpecial;
			for (int col = 0; col < 4; col ++){
				trueRow = row;
				trueCol = col;
				if(GlobalSettings.numberOfLevelsUnlocked[trueRow] > trueCol){
					levelLocked = false;
				}else{
					levelLocked = true;
				}
				x = col * buttonXStep;
				if(!levelLocked){
					levelSelectButtons[cardCount] = Instantiate(levelSelectButton_MASTER, new Vector3(levelSelectButton_MASTER.position.x + x, levelSelectButton_MASTER.position.y+y, levelSelectButton_MASTER.position.z), levelSelectButton_MASTER.rotation);
					levelSelectNumbers[cardCount] =
					Instantiate(levelSelectButtonNumber_MASTER, new Vector3(levelSelectButtonNumber_MASTER.position.x + x, levelSelectButtonNumber_MASTER.position.y+y, levelSelectButtonNumber_MASTER.position.z), levelSelectButtonNumber_MASTER.rotation);
					TextMesh tm = (TextMesh)levelSelectNumbers[cardCount].GetComponent(typeof(TextMesh));
					tm.text = "" + (cardCount+1);
				}else{
					// Locked clones take their position from the unlocked template, so locked and
					// unlocked cards line up.
					levelSelectButtonsLocked[cardCount] = Instantiate(levelSelectButtonLocked_MASTER, new Vector3(levelSelectButton_MASTER.position.x + x, levelSelectButton_MASTER.position.y+y, levelSelectButton_MASTER.position.z), levelSelectButton_MASTER.rotation);
				}
				cardCount++;
			}
		}
	}

	
	/// <summary>
	/// Builds the 3 x 5 grid for one location, spaced 90 across and -85 down from the template.
	/// locationNum is 1-based. The first numberOfLevelsUnlocked[locationNum-1] slots get numbered
	/// buttons and the rest get locked clones. For example, with 7 unlocked, slots 0 to 6 show "1"
	/// to "7" and slots 7 to 14 are locked.
	/// </summary>
	void CreateLevelSelectButtons(int locationNum){
		
		if(GlobalSettings.liteMode){
			CreateLiteLevelSelectButtons();
			return;
		}
	
		float buttonXStep = 90;
		float buttonYStep = -85;
		
		int cardCount = 0;
		float x = 0;
		float y = 0;
		bool levelLocked = true;
		
		for (int row = 0; row < 3; row ++){
			y = row * buttonYStep;
			for (int col = 0; col < 5; col ++){
				if(GlobalSettings.numberOfLevelsUnlocked[locationNum-1] > cardCount){
					levelLocked = false;
				}else{
					levelLocked = true;
				}
				x = col * buttonXStep;
				if(!levelLocked){
					levelSelectButtons[cardCount] = Instantiate(levelSelectButton_MASTER, new Vector3(levelSelectButton_MASTER.position.x + x, levelSelectButton_MASTER.position.y+y, levelSelectButton_MASTER.position.z), levelSelectButton_MASTER.rotation);
					levelSelectNumbers[cardCount] = Instantiate(levelSelectButtonNumber_MASTER, new Vector3(levelSelectButtonNumber_MASTER.position.x + x, levelSelectButtonNumber_MASTER.position.y+y, levelSelectButtonNumber_MASTER.position.z), levelSelectButtonNumber_MASTER.rotation);
					TextMesh tm = (TextMesh)levelSelectNumbers[cardCount].GetComponent(typeof(TextMesh));
					tm.text = "" + (cardCount+1);
				}else{
					levelSelectButtonsLocked[cardCount] = Instantiate(levelSelectButtonLocked_MASTER, new Vector3(levelSelectButton_MASTER.position.x + x, levelSelectButton_MASTER.position.y+y, levelSelectButton_MASTER.position.z), levelSelectButton_MASTER.rotation);
				}
				
				cardCount++;
			}
		}
	}
	
	/// <summary>
	/// Uses the same x-shift as every other hide and show, so a clone made while a master is hidden
	/// would also start off-screen. That is why callers show the masters first and hide them again
	/// at the end.
	/// </summary>
	void HideShowRaceMasterButtons(bool visible){
		if(!visible){
			HideGUIButton(raceButton_MASTER);
			HideGUIButton(raceButtonNumber_MASTER);
			HideGUIButton(raceButtonLocked_MASTER);
			HideGUIButton(achievementFlag1Master);
			HideGUIButton(achievementFlag2Master);
			HideGUIButton(achievementFlag3Master);
		}else{
			ShowGUIButton(raceButton_MASTER);
			ShowGUIButton(raceButtonNumber_MASTER);
			ShowGUIButton(raceButtonLocked_MASTER);
			ShowGUIButton(achievementFlag1Master);
			ShowGUIButton(achievementFlag2Master);
			ShowGUIButton(achievementFlag3Master);
		}
	}
	
	/// <summary>
	/// Fills the 15 shared race slots for one page. levelCreatedNumber is the zero-based race
	/// index, starting at (pageNumber-1)*15. A slot is unlocked when numberOfRacesUnlocked is
	/// greater than that index. For example, on page 2 with 20 races unlocked, indices 15 to 19 are
	/// unlocked and labelled "16" to "20", and slots 5 to 14 are locked.
	/// </summary>
	void CreateRaceButtons(int pageNumber){
		
		HideShowRaceMasterButtons(true);
		
		float buttonXStep = 90;
		float buttonYStep = -85;
		
		int levelCreatedNumber = (pageNumber-1) * 15;
		
		Debug.Log ("PAGE NUMBER:" + pageNumber);
		
		int cardCount = 0;
		float x = 0;
		float y = 0;
		bool levelLocked = true;
		
		for (int row = 0; row < 3; row ++){
			y = row * buttonYStep;
			for (int col = 0; col < 5; col ++){
				
				
				if(GlobalSettings.numberOfRacesUnlocked > levelCreatedNumber){
					levelLocked = false;
				}else{
					levelLocked = true;
				}
				x = col * buttonXStep;
				if(!levelLocked){
					
					// Objects already made for a slot are reused: the variant that does not apply
					// is hidden, and the other is shown or created on first need.
					if(raceButtonsLocked[cardCount] != null)
					HideGUIButton(raceButtonsLocked[cardCount]);
					
					if(raceButtons[cardCount] != null){
						ShowGUIButton(raceButtons[cardCount]);
						ShowGUIButton(raceNumbers[cardCount]);
					}else{
					raceButtons[cardCount] = Instantiate(raceButton_MASTER, new Vector3(raceButton_MASTER.position.x + x, raceButton_MASTER.position.y+y, raceButton_MASTER.position.z), raceButton_MASTER.rotation);
					raceNumbers[cardCount] = Instantiate(raceButtonNumber_MASTER, new Vector3(raceButtonNumber_MASTER.position.x + x, raceButtonNumber_MASTER.position.y+y, raceButtonNumber_MASTER.position.z), raceButtonNumber_MASTER.rotation);
					Debug.Log ("BUG: levelCreatedNumber:" + levelCreatedNumber);
					}
					
					
					// The label is rewritten on every call, even for a reused object, because the
					// race number depends on the page.
					TextMesh tm = (TextMesh)raceNumbers[cardCount].GetComponent(typeof(TextMesh));
					tm.text = "" + (levelCreatedNumber + 1);
					tm.GetComponent<Renderer>().material.color = new Color(.2F,.22F,.2F);
				}else{
					
					
					if(raceButtons[cardCount] != null){
						HideGUIButton(raceButtons[cardCount]);
						HideGUIButton(raceNumbers[cardCount]);
					}
					
					if(raceButtonsLocked[cardCount] != null){
						ShowGUIButton(raceButtonsLocked[cardCount]);
					}else{
					raceButtonsLocked[cardCount] = Instantiate(raceButtonLocked_MASTER, new Vector3(raceButton_MASTER.position.x + x, raceButton_MASTER.position.y+y, raceButton_MASTER.position.z), raceButton_MASTER.rotation);
					}
				}
				
				// Both counters advance for every slot, locked or not, so the race index stays in
				// step with the grid position.
				levelCreatedNumber++;
				cardCount++;
			}
		}
		
		HideShowRaceMasterButtons(false);
	}
	
	
	// Update is called once per frame
	void Update () {
		
		// Once a scene load has started, nothing else runs in this scene, so a second tap or back
		// press cannot start another load.
		if(showLoadingIngame){
			UpdateLoadingInGame();
			return;
		}
		
		debugStuff.text = "Time: " + Time.time;
		
		// Runs once per scene start. It adds up the completed levels of all four locations and,
		// when the network is reachable, raises askedForReviewCount to at most 2. The first step
		// is at 20 or more levels while the count is 0; the second needs exactly 60 while the
		// count is 1. For example, with 25 completed and a count of 0, the count becomes 1 and is
		// saved.
		if(firstRun){
			
			int totalLevelsComplete = GlobalSettings.numberOfLevelsCompleted[0] + GlobalSettings.numberOfLevelsCompleted[1] + GlobalSettings.numberOfLevelsCompleted[2] + GlobalSettings.numberOfLevelsCompleted[3];
			
			if(GlobalSettings.IsNetworkReachable()){
				if( (totalLevelsComplete >= 20 && GlobalSettings.askedForReviewCount == 0)
					|| (totalLevelsComplete == 60 && GlobalSettings.askedForReviewCount == 1)){
						if(GlobalSettings.askedForReviewCount < 2){
							GlobalSettings.askedForReviewCount++;
							GlobalSettings.SaveAskedForReviewCount();
						}
						
				}
			}
			
			firstRun = false;
		}
		
		
		
		
		PrepareAudioTrack();
		
		
		
		// While a press is pending, new presses are ignored until UpdateButtonPressed dispatches
		// it and clears buttonPressed.
		if(buttonPressed){
			UpdateButtonPressed();
		}else{
			CheckForButtonPress();
		}
		
		CheckAndroidBackButton();
	}

	/// <summary>
	/// Escape, which is also what the Android back key reports, returns to the main menu.
	/// </summary>
	private void CheckAndroidBackButton(){
		if (Input.GetKeyDown(KeyCode.Escape)){
			LoadMainMenu();
		}
	}
	
	public bool IsIpodMusicPlaying() {
		return false;
	}
	
	private void HideShowAchievements(int locationNumber){
	}
	
	/// <summary>
	/// Shows 0 to 3 flags under each slot of the current page, according to raceFlags. Flag x and y
	/// are offsets from raceButton_MASTER, so that master must be visible while this runs. The
	/// middle flag sits 8 units lower than the other two.
	/// </summary>
	private void RefreshFlags(){
		
		HideShowRaceMasterButtons(true);
		float buttonXStep = 90;
		float buttonYStep = -85;
		
		float flag1XPos = raceButton_MASTER.position.x - 21;
		float flag1YPos = raceButton_MASTER.position.y - 19f;
		
		float flag2XPos = raceButton_MASTER.position.x - 0.76F;
		float flag2YPos = raceButton_MASTER.position.y - 19f;
		
		float flag3XPos = raceButton_MASTER.position.x + 19.5F;
		float flag3YPos = raceButton_MASTER.position.y - 19f;
		
		int levelCreatedNumber = (GlobalSettings.currentRacePageNumber-1) * 15;
		
		int achievementCountNumber = 0;
		
		for (int row = 0; row < 3; row ++){
			for (int col = 0; col < 5; col ++){
				// The counter is incremented before it is used, so levelCreatedNumber-1 is the
				// zero-based race index. For example, on page 2, slot 0 reads raceFlags[15].
				levelCreatedNumber++;
				
				// Any flag beyond the earned count keeps this far z value. When a flag is earned,
				// the matching master's z replaces it.
				float flagPos1 = 999999;
				float flagPos2 = 999999;
				float flagPos3 = 999999;
				
				if(GlobalSettings.raceFlags[levelCreatedNumber-1] == 1){
					flagPos1 = achievementFlag1Master.position.z;
				}else if(GlobalSettings.raceFlags[levelCreatedNumber-1] == 2){
					flagPos1 = achievementFlag1Master.position.z;
					flagPos2 = achievementFlag2Master.position.z;
				}else if(GlobalSettings.raceFlags[levelCreatedNumber-1] == 3){
					flagPos1 = achievementFlag1Master.position.z;
					flagPos2 = achievementFlag2Master.position.z;
					flagPos3 = achievementFlag3Master.position.z;
				}
				
				float xTrue = flag1XPos + (col * buttonXStep);
				float xTrue2 = flag2XPos + (col * buttonXStep);
				float xTrue3 = flag3XPos + (col * buttonXStep);
				
				float yTrue = flag1YPos + (row * buttonYStep);
				float yTrue2 = flag2YPos + (row * buttonYStep) - 8;
				float yTrue3 = flag3YPos + (row * buttonYStep);
				
				if(GlobalSettings.raceFlags[levelCreatedNumber-1] >= 1){
					if(achievementFlag1List[achievementCountNumber] == null){
					achievementFlag1List[achievementCountNumber] = Instantiate(achievementFlag1Master, achievementFlag1Master.position, achievementFlag1Master.rotation);
					}
					// The position is set outright, so a flag that HideGUIButton moved away on an
					// earlier page comes back into view.
					achievementFlag1List[achievementCountNumber].position = new Vector3(xTrue, yTrue, flagPos1);
				}else if(achievementFlag1List[achievementCountNumber] != null){
						HideGUIButton(achievementFlag1List[achievementCountNumber]);
					}
				
				if(GlobalSettings.raceFlags[levelCreatedNumber-1] >= 2){
					if(achievementFlag2List[achievementCountNumber] == null){
					achievementFlag2List[achievementCountNumber] = Instantiate(achievementFlag2Master, achievementFlag2Master.position, achievementFlag2Master.rotation);
					}
					achievementFlag2List[achievementCountNumber].position = new Vector3(xTrue2, yTrue2, flagPos2);
				}else if(achievementFlag2List[achievementCountNumber] != null){
					HideGUIButton(achievementFlag2List[achievementCountNumber]);
				}
				
				if(GlobalSettings.raceFlags[levelCreatedNumber-1] >= 3){
					if(achievementFlag3List[achievementCountNumber] == null){
					achievementFlag3List[achievementCountNumber] = Instantiate(achievementFlag3Master, achievementFlag3Master.position, achievementFlag3Master.rotation);
					}
					achievementFlag3List[achievementCountNumber].position = new Vector3(xTrue3, yTrue3, flagPos3);
				}else if(achievementFlag3List[achievementCountNumber] != null){
					HideGUIButton(achievementFlag3List[achievementCountNumber]);
				}
				
				achievementCountNumber++;
			}
		}
		
		HideShowRaceMasterButtons(false);
	}
	
	/// <summary>
	/// Shrinks the title's z scale to .75, nudges the three icon masters and scales them by .9. It
	/// then places earned icons on the 2 x 4 lite grid, using the same 120/-70 spacing and +15 lift
	/// as the lite buttons so each icon sits on its card. HasAchievement gets the 1-based row as
	/// the location and the 1-based column as the level.
	/// </summary>
	void CreateLiteAchievements(){
		float buttonXStep = 120;
		float buttonYStep = -70;

		
		levelSelectTitle.localScale = new Vector3(levelSelectTitle.localScale.x, levelSelectTitle.localScale.y, levelSelectTitle.localScale.z * .75F);
		achievementLivesMaster.position = new Vector3(achievementLivesMaster.position.x + 2.3F, achievementLivesMaster.position.y + 1.3F, achievementLivesMaster.position.z);
		achievementScoreMaster.position = new Vector3(achievementScoreMaster.position.x - .5F, achievementScoreMaster.position.y + 1.5F, achievementScoreMaster.position.z);
		achievementTokenMaster.position = new Vector3(achievementTokenMaster.position.x - 1.5F, achievementTokenMaster.position.y + 1.5F, achievementTokenMaster.position.z);
		
		float scaleSpecial = .9F;
		float yAdjustSpecial = 15;
		
		achievementLivesMaster.localScale = new Vector3(achievementLivesMaster.localScale.x * scaleSpecial, achievementLivesMaster.localScale.y * scaleSpecial, achievementLivesMaster.localScale.z * scaleSpecial);
		achievementScoreMaster.localScale = new Vector3(achievementScoreMaster.localScale.x * scaleSpecial, achievementScoreMaster.localScale.y * scaleSpecial, achievementScoreMaster.localScale.z * scaleSpecial);
		achievementTokenMaster.localScale = new Vector3(achievementTokenMaster.localScale.x * scaleSpecial, achievementTokenMaster.localScale.y * scaleSpecial, achievementTokenMaster.localScale.z * scaleSpecial);
		
		
		
		float livesX = achievementLivesMaster.position.x;
		float livesY = achievementLivesMaster.position.y + yAdjustSpecial;
		
		float scoreX = achievementScoreMaster.position.x;
		float scoreY = achievementScoreMaster.position.y + yAdjustSpecial;
		
		float tokenX = achievementTokenMaster.position.x;
		float tokenY = achievementTokenMaster.position.y + yAdjustSpecial;
		
		int cardCount = 0;
		int trueRow = 1;
		int trueColumn = 1;
		
		for (int row = 0; row < 2; row ++){
			for (int col = 0; col < 4; col ++){
				cardCount ++;
				trueColumn = col + 1;
				trueRow = row + 1;
				
				//Lives
				float zTrueLives = 999999; 
				float xTrueLives = livesX + (col * buttonXStep);
				float yTrueLives = livesY + (row * buttonYStep);
				
				if(GlobalSettings.HasAchievement(trueRow, trueColumn, GlobalSettings.ACHIEVE_TYPE_LIVES)){
					
					
					zTrueLives = achievementLivesMaster.position.z;
					achievementLivesList.Add(Instantiate(achievementLivesMaster, new Vector3(xTrueLives, yTrueLives, zTrueLives), achievementLivesMaster.rotation));
				}
				
				//Score
				float zTrueScore = 999999; 
				float xTrueScore = scoreX + (col * buttonXStep);
				float yTrueScore = scoreY + (row * buttonYStep);

				if(GlobalSettings.HasAchievement(trueRow, trueColumn, GlobalSettings.ACHIEVE_TYPE_SCORE)){
					
					
					zTrueScore = achievementScoreMaster.position.z;
					achievementScoreList.Add(Instantiate(achievementScoreMaster, new Vector3(xTrueScore, yTrueScore, zTrueScore), achievementScoreMaster.rotation));
				}
				
				//Token
				
				float zTrueToken = 999999; 
				float xTrueToken = tokenX + (col * buttonXStep);
				float yTrueToken = tokenY + (row * buttonYStep);

				if(GlobalSettings.HasAchievement(trueRow, trueColumn, GlobalSettings.ACHIEVE_TYPE_TOKENS)){
					
					
					zTrueToken = achievementTokenMaster.position.z;
					achievementTokenList.Add(Instantiate(achievementTokenMaster, new Vector3(xTrueToken, yTrueToken, zTrueToken), achievementTokenMaster.rotation));
				}
				
			}
		}
	}
	
	/// <summary>
	/// Places earned lives, score and token icons on the 3 x 5 grid with the same 90/-85 spacing as
	/// the level buttons. cardCount is incremented first, so it is the 1-based level number. For
	/// example, row 1, column 2 checks level 8 of levelSelectCurrentLocationNumber.
	/// </summary>
	void CreateAchievements(){
		
		if(GlobalSettings.liteMode){
			CreateLiteAchievements();
			return;
		}
		
		float buttonXStep = 90;
		float buttonYStep = -85;
		
		
		float livesX = achievementLivesMaster.position.x;
		float livesY = achievementLivesMaster.position.y;
		
		float scoreX = achievementScoreMaster.position.x;
		float scoreY = achievementScoreMaster.position.y;
		
		float tokenX = achievementTokenMaster.position.x;
		float tokenY = achievementTokenMaster.position.y;
		
		int cardCount = 0;
		
		for (int row = 0; row < 3; row ++){
			for (int col = 0; col < 5; col ++){
				cardCount ++;
				
				//Lives
				float zTrueLives = 999999; 
				float xTrueLives = livesX + (col * buttonXStep);
				float yTrueLives = livesY + (row * buttonYStep);
				
				// Only earned icons are cloned. Unearned slots create nothing, so the lists hold
				// only earned icons.
				if(GlobalSettings.HasAchievement(GlobalSettings.levelSelectCurrentLocationNumber, cardCount, GlobalSettings.ACHIEVE_TYPE_LIVES)){
					
					
					zTrueLives = achievementLivesMaster.position.z;
					achievementLivesList.Add(Instantiate(achievementLivesMaster, new Vector3(xTrueLives, yTrueLives, zTrueLives), achievementLivesMaster.rotation));
				}
				
				//Score
				float zTrueScore = 999999; 
				float xTrueScore = scoreX + (col * buttonXStep);
				float yTrueScore = scoreY + (row * buttonYStep);

				if(GlobalSettings.HasAchievement(GlobalSettings.levelSelectCurrentLocationNumber, cardCount, GlobalSettings.ACHIEVE_TYPE_SCORE)){
					
					
					zTrueScore = achievementScoreMaster.position.z;
					achievementScoreList.Add(Instantiate(achievementScoreMaster, new Vector3(xTrueScore, yTrueScore, zTrueScore), achievementScoreMaster.rotation));
				}
				
				//Token
				
				float zTrueToken = 999999; 
				float xTrueToken = tokenX + (col * buttonXStep);
				float yTrueToken = tokenY + (row * buttonYStep);

				if(GlobalSettings.HasAchievement(GlobalSettings.levelSelectCurrentLocationNumber, cardCount, GlobalSettings.ACHIEVE_TYPE_TOKENS)){
					
					
					zTrueToken = achievementTokenMaster.position.z;
					achievementTokenList.Add(Instantiate(achievementTokenMaster, new Vector3(xTrueToken, yTrueToken, zTrueToken), achievementTokenMaster.rotation));
				}
				
			}
		}
		
	  }
	
	
	/// <summary>
	/// In the editor, returns the mouse position. On a device, returns the first touch, or (-1, -1)
	/// when nothing touches the screen.
	/// </summary>
	private Vector2 GetButtonDownPos(){		
		
		if(keysEnabled) {
			return new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		} else {
			
			if(CheckButtonDown()) {
				return new Vector2(Input.touches[0].position.x, Input.touches[0].position.y);
			} else {
				return new Vector2(-1, -1);
			}
		}	
	}
	

	/// <summary>
	/// Sets the background tint and title for the panel and places the highlight on the next level
	/// to play. Location 5 tints the race background and rebuilds the current race page instead.
	/// </summary>
	private void SetMenuLevelSelectMode(int locationNumber){
		
		// When debuggingMenu is set, nothing is changed.
		if(debuggingMenu)
			return;
		if(GlobalSettings.liteMode){
			levelSelectTitle.GetComponent<Renderer>().material = levelSelectTitleLITEMaterial;
			levelSelectBackground.GetComponent<Renderer>().material.color = new Color(.7F,.9F,.7F,1F);
		}else if(locationNumber == 1){
			levelSelectBackground.GetComponent<Renderer>().material.color = new Color(.7F,.9F,.7F,1F);
			levelSelectTitle.GetComponent<Renderer>().material = levelSelectLocation1Material;
			
		}else if(locationNumber == 2){
			levelSelectBackground.GetComponent<Renderer>().material.color = new Color(.7F,.9F,1F);
			levelSelectTitle.GetComponent<Renderer>().material = levelSelectLocation2Material;
		}else if(locationNumber == 3){
			levelSelectBackground.GetComponent<Renderer>().material.color = new Color(1F, .6F, .3F);
			levelSelectTitle.GetComponent<Renderer>().material = levelSelectLocation3Material;
		}else if(locationNumber == 4){
			levelSelectBackground.GetComponent<Renderer>().material.color = new Color(1F, .4F, .3F);
			levelSelectTitle.GetComponent<Renderer>().material = levelSelectLocation4Material;
		}else if(locationNumber == 5){
			raceBackground.GetComponent<Renderer>().material.color = new Color(.6F, .45F, .8F);
			SetRacePage(GlobalSettings.currentRacePageNumber);
		}
		
		// The completed count is the index of the next unplayed level. For example, 3 completed
		// puts the highlight .4 left and .4 up from the button in slot 3, labelled "4". If every
		// level is done, the highlight is hidden. If that slot has no unlocked button, the
		// highlight stays where it is.
		if(!GlobalSettings.liteMode){
			if(locationNumber < 5){
				int numberOfLevelsComplete = GlobalSettings.numberOfLevelsCompleted[locationNumber-1];
				
				if(numberOfLevelsComplete < GlobalSettings.numberOfLevelsPerLocation){
					if(levelSelectButtonHighlighted != null && levelSelectButtons[numberOfLevelsComplete] != null){
						levelSelectButtonHighlighted.position = new Vector3(levelSelectButtons[numberOfLevelsComplete].position.x - .4F,levelSelectButtons[numberOfLevelsComplete].position.y + .4F, levelSelectButtonHighlighted.position.z);
					}
				}else{
					HideGUIButton(levelSelectButtonHighlighted);
				}
			}
		}else{
			// Lite mode finds the first location with fewer than 2 levels completed. The highlight
			// index is the location offset plus the completed count. For example, with the offset
			// of numberOfLevelsPerLocation_LITE (2) and 1 level done in location 2, it lands on
			// slot 2 + 1 = 3, so the index stays within the grid's slots 0 to 7.
			if(GlobalSettings.numberOfLevelsCompleted[0] < 2){
				int numberOfLevelsComplete = GlobalSettings.numberOfLevelsCompleted[0];
				levelSelectButtonHighlighted.position = new Vector3(levelSelectButtons[numberOfLevelsComplete].position.x - .4F,levelSelectButtons[numberOfLevelsComplete].position.y + .4F, levelSelectButtonHighlighted.position.z);
			}else if(GlobalSettings.numberOfLevelsCompleted[1] < 2){
				int numberOfLevelsComplete = GlobalSettings.numberOfLevelsPerLocation_LITE + GlobalSettings.numberOfLevelsCompleted[1];
				levelSelectButtonHighlighted.position = new Vector3(levelSelectButtons[numberOfLevelsComplete].position.x - .4F,levelSelectButtons[numberOfLevelsComplete].position.y + .4F, levelSelectButtonHighlighted.position.z);
			}else if(GlobalSettings.numberOfLevelsCompleted[2] < 2){
				int numberOfLevelsComplete = (GlobalSettings.numberOfLevelsPerLocation_LITE * 2) + GlobalSettings.numberOfLevelsCompleted[2];
				levelSelectButtonHighlighted.position = new Vector3(levelSelectButtons[numberOfLevelsComplete].position.x - .4F,levelSelectButtons[numberOfLevelsComplete].position.y + .4F, levelSelectButtonHighlighted.position.z);
			}else if(GlobalSettings.numberOfLevelsCompleted[3] < 2){
				int numberOfLevelsComplete = (GlobalSettings.numberOfLevelsPerLocation_LITE * 3) + GlobalSettings.numberOfLevelsCompleted[3];
				levelSelectButtonHighlighted.position = new Vector3(levelSelectButtons[numberOfLevelsComplete].position.x - .4F,levelSelectButtons[numberOfLevelsComplete].position.y + .4F, levelSelectButtonHighlighted.position.z);
			}else{
				HideGUIButton(levelSelectButtonHighlighted);
			}
		}
		
	}

	
	/// <summary>
	/// Fires the stored button's action only after buttonPressedDelay has passed and the mouse
	/// button or finger has been released, so the pressed tint stays visible briefly. The timer
	/// resets, and ResetButtonColours clears buttonPressed so the next frame looks for a new press.
	/// An ID with no branch, such as BUTTON_BUY_NOW, does nothing.
	/// </summary>
	private void UpdateButtonPressed(){
		buttonPressedTimer += Time.deltaTime;
		
		if(buttonPressedTimer >= buttonPressedDelay && !CheckButtonDown()){
			ResetButtonColours();
			buttonPressedTimer = 0.0F;
			
			if(currentButtonID == BUTTON_LEVEL_SELECT_BACK){
				LoadMainMenu();
			}else if (currentButtonID == BUTTON_BUY_NOW){
				//Do nothing here...button currently disabled
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_1){
				// The level buttons use the current panel number as the location and pass level 1
				// to 15.
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,1);
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_2){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,2);
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_3){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,3);
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_4){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,4);
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_5){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,5);
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_6){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,6);
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_7){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,7);
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_8){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,8);
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_9){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,9);
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_10){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,10);
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_11){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,11);
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_12){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,12);
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_13){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,13);
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_14){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,14);
			}else if(currentButtonID == BUTTON_LEVEL_SELECT_15){
				LoadSelectedLevel(GlobalSettings.menuCurrentPanelNumber,15);
			}else if(currentButtonID == BUTTON_RACE_BACK){
				LoadMainMenu();
			}else if(currentButtonID == BUTTON_RACE_PAGE_PREV){
				SetRacePage(1);
			}else if(currentButtonID == BUTTON_RACE_PAGE_NEXT){
				SetRacePage(2);
			}else if(currentButtonID == BUTTON_RACE_1){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(1), 1);
			}else if(currentButtonID == BUTTON_RACE_2){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(2), 2);
			}else if(currentButtonID == BUTTON_RACE_3){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(3), 3);
			}else if(currentButtonID == BUTTON_RACE_4){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(4), 4);
			}else if(currentButtonID == BUTTON_RACE_5){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(5), 5);
			}else if(currentButtonID == BUTTON_RACE_6){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(6), 6);
			}else if(currentButtonID == BUTTON_RACE_7){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(7), 7);
			}else if(currentButtonID == BUTTON_RACE_8){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(8), 8);
			}else if(currentButtonID == BUTTON_RACE_9){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(9), 9);
			}else if(currentButtonID == BUTTON_RACE_10){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(10), 10);
			}else if(currentButtonID == BUTTON_RACE_11){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(11), 11);
			}else if(currentButtonID == BUTTON_RACE_12){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(12), 12);
			}else if(currentButtonID == BUTTON_RACE_13){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(13), 13);
			}else if(currentButtonID == BUTTON_RACE_14){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(14), 14);
			}else if(currentButtonID == BUTTON_RACE_15){
				LoadRaceLevel(GlobalSettings.GetRaceLocation(15), 15);
			}
		}
	}
	
	/// <summary>
	/// The race number is the page offset plus the slot. For example, page 2 and slot 3 give
	/// (2-1)*15 + 3 = 18.
	/// </summary>
	private void LoadRaceLevel(int locationNumber, int levelNumber){
		GlobalSettings.raceMode = true;
		
		int trueLevelNumber = ((GlobalSettings.currentRacePageNumber-1) * 15 ) + levelNumber;
		
		LoadSelectedLevel(locationNumber, trueLevelNumber,true);
	}
	
	/// <summary>
	/// The page is stored in GlobalSettings first because RefreshFlags reads it from there. Page 1
	/// shows only the next arrow; any other page shows only the prev arrow. The selected dot is
	/// moved to the x of that page's dot.
	/// </summary>
	private void SetRacePage(int pageNumber){
		GlobalSettings.currentRacePageNumber = pageNumber;
		CreateRaceButtons(pageNumber);
		if(GlobalSettings.currentRacePageNumber == 1){
			ShowGUIButton(racePageNextButton);
			HideGUIButton(racePagePrevButton);
			racePageDotPageSelected.position = new Vector3(racePageDotPage1.position.x, racePageDotPageSelected.position.y, racePageDotPageSelected.position.z);
		}else{
			ShowGUIButton(racePagePrevButton);
			HideGUIButton(racePageNextButton);
			racePageDotPageSelected.position = new Vector3(racePageDotPage2.position.x, racePageDotPageSelected.position.y, racePageDotPageSelected.position.z);
		}
		RefreshFlags();
	}
	
	/// <summary>
	/// Anything with x greater than -200 counts as visible and is shifted 99999 left. The test
	/// keeps repeated hides from stacking. For example, x 100 becomes -99899, a second hide leaves
	/// it there, and ShowGUIButton brings it back to 100. Visible buttons must therefore always sit
	/// right of -200. Null slots are ignored.
	/// </summary>
	private void HideGUIButton(Transform buttonToHide){
		if(buttonToHide == null){
			return;
		}
		if(buttonToHide.position.x > -200){
			buttonToHide.position = new Vector3(buttonToHide.position.x - 99999, buttonToHide.position.y, buttonToHide.position.z);
		}
	}
	
	/// <summary>
	/// The reverse of HideGUIButton. It adds 99999 only when x is below -200, so showing an already
	/// visible button changes nothing.
	/// </summary>
	private void ShowGUIButton(Transform buttonToShow){
		if(buttonToShow == null){
			return;
		}
		if(buttonToShow.position.x < -200){
			buttonToShow.position = new Vector3(buttonToShow.position.x + 99999, buttonToShow.position.y, buttonToShow.position.z);
		}
	}
	
	
	
	/// <summary>
	/// Entry point for non-race levels. raceMode is set to false in the full path.
	/// </summary>
	private void LoadSelectedLevel(int locationNumber, int levelButtonHit){
		LoadSelectedLevel(locationNumber, levelButtonHit, false);
	}
	
	/// <summary>
	/// Works out the location and level from the card number, in blocks of
	/// numberOfLevelsPerLocation_LITE; the locationNumber argument plays no part. For a block size
	/// N, card N+1 becomes location 2, level 1, and any card beyond 3N falls into location 4.
	/// raceMode is not changed here.
	/// </summary>
	private void LoadSelectedLevelLite(int locationNumber, int levelButtonHit, bool raceModePanel){
		
		GlobalSettings.levelSelectMode = true;
		GlobalSettings.resetStartLevel = levelButtonHit;
		GlobalSettings.ResetLevelSelectGame();
		
		if(levelButtonHit <= GlobalSettings.numberOfLevelsPerLocation_LITE){
			GlobalSettings.levelSelectCurrentLocationNumber = 1;
			GlobalSettings.levelSelectCurrentLevelNumber = levelButtonHit;
		}else if(levelButtonHit <= GlobalSettings.numberOfLevelsPerLocation_LITE*2){
			GlobalSettings.levelSelectCurrentLocationNumber = 2;
			GlobalSettings.levelSelectCurrentLevelNumber = levelButtonHit - GlobalSettings.numberOfLevelsPerLocation_LITE;
		}else if(levelButtonHit <= GlobalSettings.numberOfLevelsPerLocation_LITE*3){
			GlobalSettings.levelSelectCurrentLocationNumber = 3;
			GlobalSettings.levelSelectCurrentLevelNumber = levelButtonHit - (GlobalSettings.numberOfLevelsPerLocation_LITE*2);
		}else{
			GlobalSettings.levelSelectCurrentLocationNumber = 4;
			GlobalSettings.levelSelectCurrentLevelNumber = levelButtonHit - (GlobalSettings.numberOfLevelsPerLocation_LITE*3);
		}
		
		
		
		// Moves the hourglass from the far z set in Start to -.08 while the game scene loads.
		levelSelectHourglass.position = new Vector3(levelSelectHourglass.position.x, levelSelectHourglass.position.y, -.08F);
		
		if(GlobalSettings.raceMode){
			ShowGUIButton(raceHourglass);
		}
		
		LoadInGame();
	}
	
	/// <summary>
	/// Stores the start level, location, level and mode in GlobalSettings before the game scene
	/// loads. In race mode the race hourglass is also brought back on-screen.
	/// </summary>
	private void LoadSelectedLevel(int locationNumber, int levelButtonHit, bool raceModePanel){
		
		if(GlobalSettings.liteMode){
			LoadSelectedLevelLite(locationNumber, levelButtonHit, raceModePanel);
			return;
		}
		
		
		GlobalSettings.raceMode = raceModePanel;
		GlobalSettings.levelSelectMode = true;
		GlobalSettings.resetStartLevel = levelButtonHit;
		GlobalSettings.ResetLevelSelectGame();
		
		GlobalSettings.levelSelectCurrentLocationNumber = locationNumber;
		GlobalSettings.levelSelectCurrentLevelNumber = levelButtonHit;
		levelSelectHourglass.position = new Vector3(levelSelectHourglass.position.x, levelSelectHourglass.position.y, -.08F);
		
		if(GlobalSettings.raceMode){
			ShowGUIButton(raceHourglass);
		}
		LoadInGame();
	}
	
	/// <summary>
	/// Reports whether the mouse button (in the editor) or any touch (on a device) is currently
	/// held. UpdateButtonPressed waits for this to turn false.
	/// </summary>
	private bool CheckButtonDown() {
		if(keysEnabled) {
			return Input.GetMouseButton(0);
		} else {
			return Input.touchCount > 0;
		}	
	}
	
	
	/// <summary>
	/// Runs only on the frame Fire1 goes down and tests only the current panel's buttons, in order;
	/// the first hit wins. Locked level slots are null in levelSelectButtons, so they can never
	/// match. The click sound plays only when a button was hit. The return value is true for any
	/// Fire1 press, even one outside the buttons.
	/// </summary>
	private bool CheckForButtonPress() {
		tappedOutsideButtons = false;
		if(Input.GetButtonDown("Fire1")){
			if(currentMenuMode == MENU_LEVEL_SELECT){
				if(CheckButtonHit(levelSelectBackButton)){
					OnButtonPressed(BUTTON_LEVEL_SELECT_BACK);
				}else if(CheckButtonHit(levelSelectButtons[0])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_1);
				}else if(CheckButtonHit(levelSelectButtons[1])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_2);
				}else if(CheckButtonHit(levelSelectButtons[2])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_3);
				}else if(CheckButtonHit(levelSelectButtons[3])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_4);
				}else if(CheckButtonHit(levelSelectButtons[4])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_5);
				}else if(CheckButtonHit(levelSelectButtons[5])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_6);
				}else if(CheckButtonHit(levelSelectButtons[6])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_7);
				}else if(CheckButtonHit(levelSelectButtons[7])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_8);
				}else if(CheckButtonHit(levelSelectButtons[8])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_9);
				}else if(CheckButtonHit(levelSelectButtons[9])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_10);
				}else if(CheckButtonHit(levelSelectButtons[10])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_11);
				}else if(CheckButtonHit(levelSelectButtons[11])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_12);
				}else if(CheckButtonHit(levelSelectButtons[12])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_13);
				}else if(CheckButtonHit(levelSelectButtons[13])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_14);
				}else if(CheckButtonHit(levelSelectButtons[14])){
					OnButtonPressed(BUTTON_LEVEL_SELECT_15);
				}else{
					tappedOutsideButtons = true;
				}
			}else if(currentMenuMode == MENU_RACE){
				if(CheckButtonHit(raceBackButton)){
					OnButtonPressed(BUTTON_RACE_BACK);
				}else if(CheckButtonHit(racePageNextButton)){
					OnButtonPressed(BUTTON_RACE_PAGE_NEXT);
				}else if(CheckButtonHit(racePagePrevButton)){
					OnButtonPressed(BUTTON_RACE_PAGE_PREV);
				}else if(CheckButtonHit(raceButtons[0])){
					OnButtonPressed(BUTTON_RACE_1);
				}else if(CheckButtonHit(raceButtons[1])){
					OnButtonPressed(BUTTON_RACE_2);
				}else if(CheckButtonHit(raceButtons[2])){
					OnButtonPressed(BUTTON_RACE_3);
				}else if(CheckButtonHit(raceButtons[3])){
					OnButtonPressed(BUTTON_RACE_4);
				}else if(CheckButtonHit(raceButtons[4])){
					OnButtonPressed(BUTTON_RACE_5);
				}else if(CheckButtonHit(raceButtons[5])){
					OnButtonPressed(BUTTON_RACE_6);
				}else if(CheckButtonHit(raceButtons[6])){
					OnButtonPressed(BUTTON_RACE_7);
				}else if(CheckButtonHit(raceButtons[7])){
					OnButtonPressed(BUTTON_RACE_8);
				}else if(CheckButtonHit(raceButtons[8])){
					OnButtonPressed(BUTTON_RACE_9);
				}else if(CheckButtonHit(raceButtons[9])){
					OnButtonPressed(BUTTON_RACE_10);
				}else if(CheckButtonHit(raceButtons[10])){
					OnButtonPressed(BUTTON_RACE_11);
				}else if(CheckButtonHit(raceButtons[11])){
					OnButtonPressed(BUTTON_RACE_12);
				}else if(CheckButtonHit(raceButtons[12])){
					OnButtonPressed(BUTTON_RACE_13);
				}else if(CheckButtonHit(raceButtons[13])){
					OnButtonPressed(BUTTON_RACE_14);
				}else if(CheckButtonHit(raceButtons[14])){
					OnButtonPressed(BUTTON_RACE_15);
				}else{
					tappedOutsideButtons = true;
				}
			}
			
			if(!tappedOutsideButtons)
			PlayAudio(soundButtonPress);
			
			tappedOutsideButtons = false;
			// The hold timer restarts from zero so that the delay is measured from this press.
			buttonPressedTimer = 0;	
			
			return true;
		}else{
			return false;
		}
	}
	
	
	
	/// <summary>
	/// Tints the pressed button and records its ID. Setting buttonPressed switches Update to
	/// UpdateButtonPressed from the next frame on.
	/// </summary>
	private void OnButtonPressed(int buttonID){
		
		if(buttonID == BUTTON_LEVEL_SELECT_BACK){
			levelSelectBackButton.GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_1){
			levelSelectButtons[0].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_2){
			levelSelectButtons[1].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_3){
			levelSelectButtons[2].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_4){
			levelSelectButtons[3].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_5){
			levelSelectButtons[4].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_6){
			levelSelectButtons[5].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_7){
			levelSelectButtons[6].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_8){
			levelSelectButtons[7].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_9){
			levelSelectButtons[8].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_10){
			levelSelectButtons[9].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_11){
			levelSelectButtons[10].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_12){
			levelSelectButtons[11].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_13){
			levelSelectButtons[12].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_14){
			levelSelectButtons[13].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_LEVEL_SELECT_15){
			levelSelectButtons[14].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_BACK){
			raceBackButton.GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_PAGE_NEXT){
			racePageNextButton.GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_PAGE_PREV){
			racePagePrevButton.GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_1){
			raceButtons[0].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_2){
			raceButtons[1].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_3){
			raceButtons[2].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_4){
			raceButtons[3].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_5){
			raceButtons[4].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_6){
			raceButtons[5].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_7){
			raceButtons[6].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_8){
			raceButtons[7].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_9){
			raceButtons[8].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_10){
			raceButtons[9].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_11){
			raceButtons[10].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_12){
			raceButtons[11].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_13){
			raceButtons[12].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_14){
			raceButtons[13].GetComponent<Renderer>().material.color = buttonPressedColor;
		}else if(buttonID == BUTTON_RACE_15){
			raceButtons[14].GetComponent<Renderer>().material.color = buttonPressedColor;
		}
		currentButtonID = buttonID;
		buttonPressed = true;
	}
	
	
	/// <summary>
	/// Restores the colour of the two page arrows and clears buttonPressed. The page arrows are the
	/// only buttons here whose action keeps this scene running.
	/// </summary>
	private void ResetButtonColours(){
		racePageNextButton.GetComponent<Renderer>().material.color = buttonReleasedColor;
		racePagePrevButton.GetComponent<Renderer>().material.color = buttonReleasedColor;
		buttonPressed = false;
	}
	
	
	
	/// <summary>
	/// Casts a ray from Camera.main through the mouse position. The result is true only if the
	/// nearest collider hit belongs to the given transform, so a null slot always gives false.
	/// </summary>
	private bool CheckButtonHit(Transform buttonCheck){
		Vector2 pressPos = Input.mousePosition;
		
		Ray ray = Camera.main.ScreenPointToRay(pressPos);	
		RaycastHit hit;
				
		if (Physics.Raycast(ray, out hit)) {
			if (hit.transform.Equals(buttonCheck)) {
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Scales the 0 to 100 volume setting to 0 to 1. For example, 75 gives 0.75. When sound is off,
	/// nothing plays.
	/// </summary>
	private void PlayAudio(GameObject audioObj){
		
		if(GlobalSettings.soundEnabled){
			audioObj.GetComponent<AudioSource>().volume = ((float)GlobalSettings.soundVolume * (1.0F/100.0F)) * 1F;
			audioObj.GetComponent<AudioSource>().Play();
		}
	}
	
	private void StopAllSounds(){
		soundMenuMusicB.GetComponent<AudioSource>().Stop();
	}
	
	private void DisableAllCameras(){
		levelSelectMenuCamera.enabled = false;
		raceMenuCamera.enabled = false;
	}
	
	/// <summary>
	/// Turns off both cameras and enables the one for the requested mode. Any other value leaves
	/// the cameras and currentMenuMode unchanged.
	/// </summary>
	private void SetMenuMode(int menuMode){
		if(menuMode == MENU_LEVEL_SELECT){
			DisableAllCameras();
			levelSelectMenuCamera.enabled = true;
			currentMenuMode = menuMode;
		}else if(menuMode == MENU_RACE){
			DisableAllCameras();
			raceMenuCamera.enabled = true;
			currentMenuMode = menuMode;
		}
	}
	
	
	
	/// <summary>
	/// The flag is set first, so from the next frame Update stops handling input. The loading panel
	/// moves to the active camera's x and y, keeping its own z, and the game scene then loads
	/// asynchronously.
	/// </summary>
	private void LoadInGame(){
		showLoadingIngame = true;
		if(currentMenuMode == MENU_RACE){
			loadingPanelParent.position = new Vector3(raceMenuCamera.transform.position.x, raceMenuCamera.transform.position.y,  loadingPanelParent.position.z);
		}else if (currentMenuMode == MENU_LEVEL_SELECT){
			loadingPanelParent.position = new Vector3(levelSelectMenuCamera.transform.position.x,  levelSelectMenuCamera.transform.position.y,  loadingPanelParent.position.z);
		}
		
		
		GlobalSettings.ResetLevelSelectGame();
		
		Application.LoadLevelAsync(GlobalSettings.SCENE_INGAME);
	}
	
	/// <summary>
	/// Uses the same loading-panel steps as LoadInGame. In lite mode it also clears
	/// loadingMenuAFromB before loading SCENE_MENU_A.
	/// </summary>
	private void LoadMainMenu(){
		showLoadingIngame = true;
		
		if(currentMenuMode == MENU_LEVEL_SELECT){
			loadingPanelParent.position = new Vector3(levelSelectMenuCamera.transform.position.x,  levelSelectMenuCamera.transform.position.y,  loadingPanelParent.position.z);
		}else if(currentMenuMode == MENU_RACE){
			loadingPanelParent.position = new Vector3(raceMenuCamera.transform.position.x, raceMenuCamera.transform.position.y,  loadingPanelParent.position.z);
		}
		
		if(GlobalSettings.liteMode){
			GlobalSettings.loadingMenuAFromB = false;
		}
		
		GlobalSettings.ResetLevelSelectGame();
		Application.LoadLevelAsync(GlobalSettings.SCENE_MENU_A);
	}

	/// <summary>
	/// Each time animateDelay passes, one more dot is added, up to four. The fourth step resets
	/// dotCount to 0, so the cycle runs "Loading." to "Loading...." and starts again.
	/// </summary>
	private void UpdateLoadingInGame(){
		animateTimer += Time.deltaTime;
		
		
		if(animateTimer > animateDelay){
			dotCount++;
			if(dotCount == 1){
				loadText = "Loading.";
			}else if(dotCount == 2){
				loadText = "Loading..";
			}else if(dotCount == 3){
				loadText = "Loading...";
			}else if(dotCount == 4){
				loadText = "Loading....";
				dotCount = 0;
			}
			animateTimer = 0;
		}
		
		loadingTextMesh.text = loadText;
	}
	
	public void UnlockFullVersion(){
	}
	
	/// <summary>
	/// Tells Supersonic.Agent when the app is paused and when it resumes.
	/// </summary>
	public void OnApplicationPause(bool pauseStatus) {
		
		if(pauseStatus){
			Supersonic.Agent.onPause();
		} else {
			Supersonic.Agent.onResume();
		}
	}
}
