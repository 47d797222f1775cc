/*
 * Declares the fields of a partial MonoBehaviour that drives a skater game. The public fields hold
 * references that Unity serializes and fills from the Inspector: GUI transforms, star materials,
 * particle emitters, sound objects, cameras and a shader. The private fields hold runtime state
 * such as timers, flags, counters, frame tables, collision shapes and cached component references.
 * Apart from one public Transform that is set to null, no field has an initializer. Each private
 * field therefore starts at its C# default of zero, false, null or an all-zero struct until the
 * class assigns it, while public fields start with whatever the scene or prefab saved.
 */
using UnityEngine;

public partial class SkaterControl : MonoBehaviour {
	private float lastCollisionSlope;
	/// <summary>
	/// Unity serializes public Transform fields like this one and shows them in the Inspector, and
	/// an empty slot reads as null at runtime.
	/// </summary>
	public Transform inGameGuiParent;
	/// <summary>
	/// Private and unserialized, so this start position is the zero vector until code stores a real
	/// position in it.
	/// </summary>
	private Vector3 inGameGuiParentStartPosition;
	public Transform popupTitle;
	public Transform popupTitleShadow;
	public Transform popupLevelCompleteBackPanelLHS;
	public Transform popupLevelCompleteBackPanelRHS;
	public Transform popupLevelCompleteNoSlamsAchievement;
	public Transform popupLevelCompleteHighScoreAchievement;
	public Transform popupLevelCompleteAllTokensAchievement;
	public Transform popupButtonContinue;
	public Transform popupButtonContinueVideo;
	public Transform popupButtonTryAgain;
	public Transform popupButtonResume;
	public Transform popupButtonNext;
	public Transform popupButtonMainMenu;
	public Transform popupButtonSoundOn;
	public Transform popupButtonSoundOff;
	public Transform popupButtonReplay;
	public Transform popupButtonInstantReplay;
	public Transform pushButtonNew;
	public Transform popupTextScore;
	public Transform popupTextHighScore;
	public Transform popupTextScoreShadow;
	public Transform popupTextHighScoreShadow;
	/// <summary>
	/// Unity does not serialize private fields that lack SerializeField, so these TextMesh
	/// references are never filled from the Inspector and stay null until code assigns them.
	/// </summary>
	private TextMesh popupTextScoreMesh;
	private TextMesh popupTextHighScoreMesh;
	private TextMesh popupTextScoreShadowMesh;
	private TextMesh popupTextHighScoreShadowMesh;
	private TextMesh popupTitleMesh;
	private TextMesh popupTitleShadowMesh;
	public GUIText debugText;
	public Transform loadingIcon;
	public Transform movingObjectBasePoint;
	/// <summary>
	/// The nine star materials are separate fields rather than an array, as are the nine GUI_star
	/// transforms, so none of them can be reached by a loop index.
	/// </summary>
	public Material star1Material;
	public Material star2Material;
	public Material star3Material;
	public Material star4Material;
	public Material star5Material;
	public Material star6Material;
	public Material star7Material;
	public Material star8Material;
	public Material star9Material;
	public LevelSetup levelSetupScript;
	/// <summary>
	/// The explicit null initializer adds nothing, because an unassigned reference is already null
	/// and Unity replaces a serialized field with its saved Inspector value when the object loads.
	/// </summary>
	public Transform theSkater = null;
	public Transform theGhostSkater = null;
	/// <summary>
	/// As a public Vector3 this is serialized, so it starts with the value saved in the scene
	/// rather than zero, unlike the private start positions.
	/// </summary>
	public Vector3 endgameMenuParentStartPosition;
	/// <summary>
	/// The Transform and the Camera are two independent Inspector slots, and assigning one does not
	/// fill the other.
	/// </summary>
	public Transform mainCamera;
	public Camera mainCameraActualCamera;
	public ParticleEmitter tokenEmitter;
	public ParticleEmitter starEmitter;
	public ParticleEmitter boostEmitter;
	private Material skaterFrames;
	private Material ghostSkaterFrames;
	private bool showTrickTip;
	public Transform endgameMenuParent;
	public Transform trickTipBackground;
	public Transform trickTipDarkScreen;
	/// <summary>
	/// Each sound is held as a GameObject rather than an audio component, so any component it
	/// carries has to be fetched from the object.
	/// </summary>
	public GameObject soundMenuButtonHit;
	public GameObject sound_SKATER_OllieHit;
	public GameObject sound_SKATER_Land;
	public GameObject sound_SKATER_Rolling;
	public GameObject soundOllieHit;
	public GameObject soundRailHit;
	public GameObject soundRailGrind;
	public GameObject soundLedgeGrind;
	public GameObject soundLand;
	public GameObject soundRolling;
	public GameObject soundFreeHub;
	public GameObject soundSlam;
	public GameObject soundToken;
	public GameObject soundStar;
	public GameObject soundAchievement;
	public GameObject soundBoost;
	public GameObject soundEngine;
	public GameObject soundScooterEngine;
	public GameObject soundBird;
	public GameObject soundGhoul;
	public GameObject soundBoulder;
	public GameObject soundExtraLife;
	public GameObject soundCarHorn;
	public Transform midgroundLayer;
	private int rollingFrame;
	public GameObject soundCheckPoint;
	private bool inTrickCombo;
	private int tricksDisplayed;
	private float trickDisplayTimer;
	public Transform GUI_hourglassTransform;
	public Transform GUI_tokens3DText;
	public Transform GUI_lives3DText;
	public Transform GUI_score3DText;
	public Transform GUI_tricks3DText;
	public Transform GUI_levelInfo;
	public Transform GUI_levelInfoShadow;
	public Transform GUI_levelInfoSmaller;
	public Transform GUI_levelInfoSmallerShadow;
	private TextMesh tokensTextMesh;
	private TextMesh livesTextMesh;
	private TextMesh scoreTextMesh;
	private TextMesh tricksTextMesh;
	private TextMesh levelInfoText;
	private TextMesh levelInfoShadowText;
	private TextMesh levelInfoSmallerText;
	private TextMesh levelInfoSmallerShadowText;
	private float timeInAirSinceLastTrick;
	private int fillerTrickInWaiting;
	private bool bigTrickBonus;
	private bool vehicleBonus;
	private bool comboBonus;
	private int comboMultiplier;
	private int tokenMultiplier;
	private float currentComboScore;
	private int currentScoringTrick;
	private float tileWidth;
	private float tileHeight;
	private float tileZPos;
	private float frameTimer;
	private int currentFrame;
	private bool forwardBoost;
	private float forwardBoostAmount;
	private bool foundShroom;
	private int currentMoveType;
	/// <summary>
	/// MOVE_NONE is an ordinary mutable field, not a const, and has no initializer. The same holds
	/// for INGAME_MENU_ITEM_NONE, TRICK_NONE, GHOST_PLAYBACK_WAITING_TO_START, MENU_ITEM_NONE,
	/// MENU_NONE, JOY_CENTER and POINT_MID. Each reads 0 until assigned, and none can serve as a
	/// case label in a switch.
	/// </summary>
	private int MOVE_NONE;
	private int INGAME_MENU_ITEM_NONE;
	public Transform ingameMenuNextButton;
	public Transform ingameMenuReplayButton;
	public Transform ingameMenuMainMenuButton;
	private float readyTimer;
	private float slamTimer;
	private int currentGameState;
	private bool showIngameMenu;
	private bool showEndgameMenu;
	private int sampleCounter;
	/// <summary>
	/// Arrays declared here are null until allocated, and indexing one before that throws a
	/// NullReferenceException.
	/// </summary>
	private int[] pedalFrames;
	private int defaultGrindTrick;
	private int currentTrick;
	private int TRICK_NONE;
	private string[] trickDescriptions;
	private int[] trickComboFrames;
	/// <summary>
	/// This is a jagged array, so the outer array and each row are allocated separately and rows
	/// may differ in length. A row left unallocated is null even when the outer array exists.
	/// </summary>
	private int[][] trickFrameIndexes;
	private Vector3 skaterStartPos;
	private Vector3 cameraStartPos;
	private bool keysEnabled;
	private Vector2[] skaterCorners;
	private float gameOverTimer;
	private Tile[] tileMappings;
	private Vector3 joystickKnobCenter;
	private bool resumingGame;
 	private Transform rearCollisionPoint;
	private Transform collisionPoint;
	private Transform headCollisionPoint;
	private int fixCount;
	private bool isIpad;
	private bool isRetina;
	private Vector3 popupButton1Pos;
	private Vector3 popupButton2Pos;
	private Vector3 popupButton3Pos;
	public Material inGameGuiAtlasMaterial;
	private bool preventJumpBoost;
	private Transform GUI_skullTransform;
	private Transform GUI_tokenTransform;
	private Transform GUI_buttonPushUpTransform;
	private Transform GUI_buttonPushDownTransform;
	private Transform GUI_buttonTrickUpTransform;
	private Transform GUI_buttonTrickDownTransform;
	private Transform GUI_joystickRingTransform;
	private Transform GUI_joystickKnobTransform;
	private Transform GUI_pauseTransform;
	private Transform GUI_bailedTransform;
	private Transform GUI_star1;
	private Transform GUI_star2;
	private Transform GUI_star3;
	private Transform GUI_star4;
	private Transform GUI_star5;
	private Transform GUI_star6;
	private Transform GUI_star7;
	private Transform GUI_star8;
	private Transform GUI_star9;
	private bool pushButtonCached;
	private bool kamcordEnabled;
	private Vector3 popupButtonInstantReplayLocalStartPosition;
	private Vector3 tricksTextStartPosition;
	private Vector3 mainCamInitPosition;
	private bool gameStarted;
	private float currentDelta;
	private int modCount;
	private float frameRecordTimer;
	private bool recordFrame;
	private float ghostRecordTimer;
	private int GHOST_PLAYBACK_WAITING_TO_START;
	private int currentGhostPlayback;
	private float ghostPlaybackTimer;
	private Vector3 ghostLastFramePosition;
	/// <summary>
	/// A default Quaternion has all four components zero, which is not Quaternion.identity and not
	/// a valid rotation, so this field needs a real value before it is applied.
	/// </summary>
	private Quaternion ghostLastFrameRotation;
	private float finishTimer;
	private bool lostTheRace;
	private float trickTipTimer;
	private bool showCredits;
	private bool showRaceCredits;

	//liteVersion
	private bool LITE_nextLevelIsRace;
	private bool LITE_nextLevelIsSkate;
	private bool LITE_raceModeAtStart;
	private bool LITE_skateModeAtStart;

	private bool nextBackToMenu;
	private bool isFlipping;
	private float rotationAmount;
	private float startRotation;
	private bool forwardFlipping;
	private bool wonRace;
	private bool achievedScore;
	private bool achievedTokens;
	private bool alreadyHadScore;
	private bool alreadyHadLives;
	private bool alreadyHadTokens;
	private bool lastFrameBeforeFinish;
	private bool finishNextFrame;
	private float mainCamStartX;
	private float mainCamStartY;
	private float mainCamEndX;
	private float mainCamEndY;
	private float mainCamFractionX;
	private float mainCamFractionY;
	private float newLayerXPos;
	private float newLayerYPos;
	private int menuItemPressed;
	private int MENU_ITEM_NONE;
	private float menuPressedTimer;
	private int currentMenuMode;
	private bool finishedLevel;
	private bool shownLives;
	private bool shownScore;
	private bool shownTokens;
	private bool shownFlag1;
	private bool shownFlag2;
	private bool shownFlag3;
	private int prevFlagCount;
	public Transform popupRaceFlag1;
	public Transform popupRaceFlag2;
	public Transform popupRaceFlag3;
	public Transform popupRaceBackPanelLHS;
	public Transform popupRaceBackPanelRHS;
	private int MENU_NONE;
	private Tile currentBoulderTile;
	private bool isSlowBoulder;
	private Vector3 currentBoulderVelocity;
	private float currentBoulderRotationSpeed;
	/// <summary>
	/// An unassigned Rect is zero-sized at the origin. Its Contains check requires x to be at least
	/// xMin and less than xMax, which no point satisfies when both are 0, so it returns false for
	/// every point.
	/// </summary>
	private Rect carCollisionRect;
	private Vector2 collisionPoint2D;
	private Rect pitchForkCollisionRect;
	private Rect ghoulCollisionRect;
	/// <summary>
	/// RaycastHit is a struct, so before anything is stored here its collider is null and its
	/// distance is 0.
	/// </summary>
	private RaycastHit colliderHit;
	/// <summary>
	/// These collider references are private and unserialized. If the object owning one is
	/// destroyed, Unity's overloaded equality makes the reference compare equal to null even though
	/// the field still holds it.
	/// </summary>
	private BoxCollider buggyCollider;
	private BoxCollider carCollider;
	private BoxCollider birdCollider;
	private BoxCollider ghoulCollider;
	private BoxCollider pitchForkCollider;
	private Ray collisionPointRay;
	private Ray headCollisionPointRay;
	private Ray torsoCollisionPointRay;
	private GhoulScript ghoulScriptObject;
	private PitchForkScript pitchForkScriptObject;
	private Boulder currentBoulder;
	private Scooter currentScooter;
	private Buggy currentBuggy;
	private Bird currentBird;
	private Car currentCar;
	private int reachCount;
	private bool passedFirstCheckpoint;
	private int currentJoyPosition;
	private int JOY_CENTER;
	private float joystickTimer;
	private bool movedJoy;
	private bool startedSwipe;
	/// <summary>
	/// This timer is a double while the other timers are floats. Arithmetic that mixes it with a
	/// float is done in double, and storing the result in a float field needs an explicit cast.
	/// </summary>
	private double timeSinceSwipeStart;
	private float pushButtonDownTimer;
	private float trickButtonDownTimer;
	private bool pushButtonDown;
	private bool trickButtonDown;
	private int cancelCount;
	private bool trickButtonPressedEarly;
	private int debugACount;
	private float currentTrickScore;
	private bool dudLanding;
	private float trickDisplayOffsetY;
	private float rotationTilesAway;
	private float timeElapsed;
	private float displayTimeElapsed;
	private float skaterSlopeYOffset;
	/// <summary>
	/// These point transforms are private, so unlike the public GUI references they must be looked
	/// up or assigned in code before use.
	/// </summary>
	private Transform skaterMidPoint;
	private Transform skaterRearPoint;
	private int POINT_MID;
	/// <summary>
	/// Both tile positions start at the zero vector until assigned.
	/// </summary>
	private Vector2 tilePos;
	private Vector2 tilePosRear;
	private Tile prevTile;
	private int prevTrick;
	private float lastTrickTime;
	private bool justFinishedPushing;
	private int[] prevTrickFrames;
	private int contactFrameNumber;
	private float jumpAngleXAdjustment;
	private int jumpTrickComboCount;
	private bool lastJumpWasInertia;
	private float lastInertiaJumpTime;
	private bool grindPoseBeforeGrind;
	private bool boosting;
	private bool boostingCombo;
	private float timeSinceCarHorn;
	private bool debugOnce;
	/// <summary>
	/// These Tile references hold only what code stores in them, and nothing here sets them.
	/// </summary>
	private Tile currTile;
	private Tile currRearTile;
	private Tile currBelowTile;
	private bool collide;

	/// <summary>
	/// A serialized shader slot, which is null at runtime if the Inspector leaves it empty.
	/// </summary>
	public Shader fastShader;
}
