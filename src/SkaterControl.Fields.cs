/*
 * Holds the stored state and tuning of the SkaterControl MonoBehaviour. It covers physics and
 * friction constants in two parallel sets, and integer codes for movement types, game states,
 * menus, tricks and joystick directions. It also holds animation frame tables, GUI atlas
 * rectangles, one object per tile class, and runtime fields for input, timing and combos. Every
 * field has an initializer, so each component instance gets its own copy of every table and tile
 * object when it is constructed. The one method, ArrayListToVector2, unboxes an untyped ArrayList
 * into a Vector2 array.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
public partial class SkaterControl : MonoBehaviour
{

	private bool firstRun = true;
	// Variables for calculating skater's movement
	Vector3 moveVector = new Vector3();
	/// <summary>
	/// Both vectors start at (0, 0, 0), which is what new Vector3() with no arguments gives.
	/// </summary>
	Vector3 nextSkaterPos = new Vector3();
	/// <summary>
	/// The capacities of 10 and 100 only size the first allocation; an ArrayList grows past them as
	/// items are added. Both hold untyped objects that readers must cast back.
	/// </summary>
	private ArrayList currentComboList = new ArrayList(10);
	private ArrayList comboList = new ArrayList(100);
	float extraLifeScore = 30000;
	
	int maxTricksDisplayed = 3;
	float trickDisplayDelay = 1.0f;
	string tricksDisplayText = String.Empty;
	/// <summary>
	/// The pedal volume of 0.015 is under half of the full 0.035. Both sit at the low end of a 0 to
	/// 1 volume scale.
	/// </summary>
	float freeHubPedalVolume = 0.015f;
	float freeHubFullVolume = 0.035f;
	Color buttonPressedColor = new Color(0.6f,0.6f,0.6f,1);
	// ************
	float bigGapHangTime = 1.0f;
	int numberOfTiles = 121; 
	/// <summary>
	/// One instance of each tile class is created by these initializers whenever a SkaterControl
	/// object is constructed, so no two components share tile objects. After Tile1 to Tile120 the
	/// numbering jumps to scattered groups such as 288 to 293, 2111 to 2117, and the 3xx and 4xxx
	/// ranges.
	/// </summary>
	Tile1 tile1 = new Tile1();
	Tile2 tile2 = new Tile2();
	Tile3 tile3 = new Tile3();
	Tile4 tile4 = new Tile4();
	Tile5 tile5 = new Tile5();
	Tile6 tile6 = new Tile6();
	Tile7 tile7 = new Tile7();
	Tile8 tile8 = new Tile8();
	Tile9 tile9 = new Tile9();
	Tile10 tile10 = new Tile10();
	Tile11 tile11 = new Tile11();
	Tile12 tile12 = new Tile12();
	Tile13 tile13 = new Tile13();
	Tile14 tile14 = new Tile14();
	Tile15 tile15 = new Tile15();
	Tile16 tile16 = new Tile16();
	Tile17 tile17 = new Tile17();
	Tile18 tile18 = new Tile18();
	Tile19 tile19 = new Tile19();
	Tile20 tile20 = new Tile20();
	Tile21 tile21 = new Tile21();
	Tile22 tile22 = new Tile22();
	Tile23 tile23 = new Tile23();
	Tile24 tile24 = new Tile24();
	Tile25 tile25 = new Tile25();
	Tile26 tile26 = new Tile26();
	Tile27 tile27 = new Tile27();
	Tile28 tile28 = new Tile28();
	Tile29 tile29 = new Tile29();
	Tile30 tile30 = new Tile30();
	Tile31 tile31 = new Tile31();
	Tile32 tile32 = new Tile32();
	Tile33 tile33 = new Tile33();
	Tile34 tile34 = new Tile34();
	Tile35 tile35 = new Tile35();
	Tile36 tile36 = new Tile36();
	Tile37 tile37 = new Tile37();
	Tile38 tile38 = new Tile38();
	Tile39 tile39 = new Tile39();
	Tile40 tile40 = new Tile40();
	Tile41 tile41 = new Tile41();
	Tile42 tile42 = new Tile42();
	Tile43 tile43 = new Tile43();
	Tile44 tile44 = new Tile44();
	Tile45 tile45 = new Tile45();
	Tile46 tile46 = new Tile46();
	Tile47 tile47 = new Tile47();
	Tile48 tile48 = new Tile48();
	Tile49 tile49 = new Tile49();
	Tile50 tile50 = new Tile50();
	Tile51 tile51 = new Tile51();
	Tile52 tile52 = new Tile52();
	Tile53 tile53 = new Tile53();
	Tile54 tile54 = new Tile54();
	Tile55 tile55 = new Tile55();
	Tile56 tile56 = new Tile56();
	Tile57 tile57 = new Tile57();
	Tile58 tile58 = new Tile58();
	Tile59 tile59 = new Tile59();
	Tile60 tile60 = new Tile60();
	Tile61 tile61 = new Tile61();
	Tile62 tile62 = new Tile62();
	Tile63 tile63 = new Tile63();
	Tile64 tile64 = new Tile64();
	Tile65 tile65 = new Tile65();
	Tile66 tile66 = new Tile66();
	Tile67 tile67 = new Tile67();
	Tile68 tile68 = new Tile68();
	Tile69 tile69 = new Tile69();
	Tile70 tile70 = new Tile70();
	Tile71 tile71 = new Tile71();
	Tile72 tile72 = new Tile72();
	Tile73 tile73 = new Tile73();
	Tile74 tile74 = new Tile74();
	Tile75 tile75 = new Tile75();
	Tile76 tile76 = new Tile76();
	Tile77 tile77 = new Tile77();
	Tile78 tile78 = new Tile78();
	Tile79 tile79 = new Tile79();
	Tile80 tile80 = new Tile80();
	Tile81 tile81 = new Tile81();
	Tile82 tile82 = new Tile82();
	Tile83 tile83 = new Tile83();
	Tile84 tile84 = new Tile84();
	Tile85 tile85 = new Tile85();
	Tile86 tile86 = new Tile86();
	Tile87 tile87 = new Tile87();
	Tile88 tile88 = new Tile88();
	Tile89 tile89 = new Tile89();
	Tile90 tile90 = new Tile90();
	Tile91 tile91 = new Tile91();
	Tile92 tile92 = new Tile92();
	Tile93 tile93 = new Tile93();
	Tile94 tile94 = new Tile94();
	Tile95 tile95 = new Tile95();
	Tile96 tile96 = new Tile96();
	Tile97 tile97 = new Tile97();
	Tile98 tile98 = new Tile98();
	Tile99 tile99 = new Tile99();
	Tile100 tile100 = new Tile100();
	Tile101 tile101 = new Tile101();
	Tile102 tile102 = new Tile102();
	Tile103 tile103 = new Tile103();
	Tile104 tile104 = new Tile104();
	Tile105 tile105 = new Tile105();
	Tile106 tile106 = new Tile106();
	Tile107 tile107 = new Tile107();
	Tile108 tile108 = new Tile108();
	Tile109 tile109 = new Tile109();
	Tile110 tile110 = new Tile110();
	Tile111 tile111 = new Tile111();
	Tile112 tile112 = new Tile112();
	Tile113 tile113 = new Tile113();
	Tile114 tile114 = new Tile114();
	Tile115 tile115 = new Tile115();
	Tile116 tile116 = new Tile116();
	Tile117 tile117 = new Tile117();
	Tile118 tile118 = new Tile118();
	Tile119 tile119 = new Tile119();
	Tile120 tile120 = new Tile120();
	Tile288 tile288 = new Tile288(); 
	Tile289 tile289 = new Tile289(); 
	Tile290 tile290 = new Tile290(); 
	Tile291 tile291 = new Tile291(); 
	Tile292 tile292 = new Tile292(); 
	Tile293 tile293 = new Tile293(); 
	Tile2111 tile2111 = new Tile2111(); 
	Tile2112 tile2112 = new Tile2112(); 
	Tile2113 tile2113 = new Tile2113(); 
	Tile2114 tile2114 = new Tile2114(); 
	Tile2115 tile2115 = new Tile2115(); 
	Tile2116 tile2116 = new Tile2116(); 
	Tile2117 tile2117 = new Tile2117();
	Tile361 tile361 = new Tile361();
	Tile364 tile364 = new Tile364();
	Tile365 tile365 = new Tile365();
	Tile366 tile366 = new Tile366();
	Tile367 tile367 = new Tile367();
	Tile368 tile368 = new Tile368();
	Tile369 tile369 = new Tile369();
	Tile375 tile375 = new Tile375();
	Tile377 tile377 = new Tile377(); 
	Tile388 tile388 = new Tile388(); 
	Tile389 tile389 = new Tile389(); 
	Tile390 tile390 = new Tile390(); 
	Tile391 tile391 = new Tile391(); 
	Tile392 tile392 = new Tile392(); 
	Tile3109 tile3109 = new Tile3109(); 
	Tile3111 tile3111 = new Tile3111(); 
	Tile3112 tile3112 = new Tile3112(); 
	Tile3113 tile3113 = new Tile3113(); 
	Tile3114 tile3114 = new Tile3114(); 
	Tile3115 tile3115 = new Tile3115(); 
	Tile3116 tile3116 = new Tile3116(); 
	Tile3117 tile3117 = new Tile3117(); 
	Tile3118 tile3118 = new Tile3118(); 
	Tile3119 tile3119 = new Tile3119(); 
	Tile3120 tile3120 = new Tile3120(); 
	Tile436 tile436 = new Tile436(); 
	Tile4026 tile4026 = new Tile4026();
	Tile4027 tile4027 = new Tile4027(); 
	Tile4032 tile4032 = new Tile4032();
	Tile4042 tile4042 = new Tile4042();
	Tile4043 tile4043 = new Tile4043();
	Tile4077 tile4077 = new Tile4077();
	Tile4088 tile4088 = new Tile4088();
	Tile4089 tile4089 = new Tile4089();
	Tile4090 tile4090 = new Tile4090();
	Tile4091 tile4091 = new Tile4091();
	Tile4092 tile4092 = new Tile4092();
	Tile4093 tile4093 = new Tile4093();
	Tile4111 tile4111 = new Tile4111();
	Tile4112 tile4112 = new Tile4112();
	Tile4113 tile4113 = new Tile4113();
	Tile4114 tile4114 = new Tile4114();
	Tile4115 tile4115 = new Tile4115();
	Tile4116 tile4116 = new Tile4116();
	Tile4117 tile4117 = new Tile4117();
	Tile4118 tile4118 = new Tile4118();
	Tile4119 tile4119 = new Tile4119();
	Tile4120 tile4120 = new Tile4120();
		
	/// <summary>
	/// Both start at -1, below the 1 that theLevelNumber and locationNumberForObjects start at.
	/// </summary>
	int levelNumberAtStart = -1;
	int locationNumberAtStart = -1;
	// Physics constants
	float frameDelay = 0.03f;
	/// <summary>
	/// This and softLandingThreshold are both negative; the -69.9 threshold lies between zero and
	/// this -100.
	/// </summary>
	float maxFallingSpeed = -100;
	/// <summary>
	/// 44 falls inside the 18 to 53.5 span set by minimumSpeed and maximumSpeed below. It also
	/// falls inside the SKATE_ span of 12 to 55.
	/// </summary>
	float minGrindSpeed = 44.0f;
	float gravityForce = 190; // The rate in which speed increases when falling down a slope (per second)
	float upSlopeSpeedLoss = 35; // The rate in which forward movement speed is lost when encountering an upward slope (per second)
	float downSlopeSpeedGain = 40; // The rate in which the skater's speed is gained when falling down a slope (per second)	
	float minimumSpeed = 18; // The minimum speed the skater can possibly be
	float maximumSpeed = 53.50f;
	float maxKickerBoostForce = 8; // The maximum forward acceleration gained from ramps/kickers
	float pushBoostIncrease = 25; // The amount of forward thrust that is applied while pedalling		
	float backflipSpeed = 600; // The speed at which a backflip is rotated at (should be the same as the sprite animation)
	float popGrindForce = 66;
	float popNormalForce = 68;
	float popGrindForwardMomentumBoost = 8;
	/// <summary>
	/// No SKATE_ counterpart exists for this threshold, for gravityForce, for minGrindSpeed or for
	/// maxFallingSpeed.
	/// </summary>
	float popGrindForwardMomentumBoostStartThreshold = 26.0f;
	float fallingParabolicSlowdown = -0.6f;
	
	// Friction values
	float frictionGrind = 10;
	/// <summary>
	/// In this set grind friction of 10 is above rolling friction of 8; in the SKATE_ set both are
	/// 10.
	/// </summary>
	float frictionRolling = 8;
	float frictionAir = 1; 
	/// <summary>
	/// Hard landings carry twice the friction of soft ones (2 against 1), and the soft value equals
	/// air friction. The SKATE_ set repeats these same three numbers.
	/// </summary>
	float frictionLandSoft = 1;
	float frictionLandHard = 2;
	
	/*********************************
	 * THE MODIFIABLE PHYSICS SECTION */	
	
	
	/* For the loci-based skater and the skater remix physics, we use a different set of constants.
	 * This is because the loci-based physics is more swift, adrenaline rushing, and much different.
	 * To ensure compatability with the original physics model, two different models will be maintained
	 * separately.
	 */
	
	// These constants are for the loci-based skater !!
	float SKATE_upSlopeSpeedLoss = 35; // The rate in which forward movement speed is lost when encountering an upward slope (per second)
	/// <summary>
	/// Compared with the plain set, only four SKATE_ values differ: minimumSpeed 12 instead of 18,
	/// maximumSpeed 55 instead of 53.5, pushBoostIncrease 19 instead of 25, and frictionRolling 10
	/// instead of 8. Every other shared name has the same value, so a change meant for both models
	/// has to be made in both places.
	/// </summary>
	float SKATE_downSlopeSpeedGain = 40; // The rate in which the skater's speed is gained when falling down a slope (per second)
	float SKATE_minimumSpeed = 12; // The minimum speed the skater can possibly be
	float SKATE_maximumSpeed = 55;
	float SKATE_maxKickerBoostForce = 8; // The maximum forward acceleration gained from ramps/kickers
	float SKATE_pushBoostIncrease = 19; // The amount of forward thrust that is applied while pedalling	
	float SKATE_backflipSpeed = 600; // The speed at which a backflip is rotated at (should be the same as the sprite animation)
	float SKATE_popGrindForce = 66;
	float SKATE_popNormalForce = 68;
	float SKATE_popGrindForwardMomentumBoost = 8;
	float SKATE_fallingParabolicSlowdown = -0.6f;
	
	// Friction
	float SKATE_frictionGrind = 10;
	float SKATE_frictionRolling = 10;
	float SKATE_frictionAir = 1; 
	float SKATE_frictionLandSoft = 1;
	float SKATE_frictionLandHard = 2;
	/// <summary>
	/// 55 equals SKATE_maximumSpeed and sits above the plain maximumSpeed of 53.5.
	/// </summary>
	float forwardBoostApplySpeed = 55;
	
	/// <summary>
	/// 175 is far above popBoostMinXForce of 45 further down.
	/// </summary>
	float popBoostForce = 175;	
	
	string frameList = String.Empty;
	float slammingYSuck = -25;
	
	float softLandingThreshold = -69.9f;
	
	// Movement Types
	int MOVE_FALLING = 1;
	/// <summary>
	/// Movement codes run 1 to 5 with no zero, so an int left at its default of 0 matches none of
	/// them.
	/// </summary>
	int MOVE_JUMPING = 2;
	int MOVE_GRINDING = 3;
	int MOVE_SLAMMING = 4;
	int MOVE_ROLLING = 5;
	
	/// <summary>
	/// Codes 1 to 8 are all distinct; INSTANT_REPLAY takes 1991, away from that run.
	/// </summary>
	int INGAME_MENU_ITEM_REPLAY = 1;
	int INGAME_MENU_ITEM_INSTANT_REPLAY = 1991;
	int INGAME_MENU_ITEM_NEXT = 2;
	int INGAME_MENU_ITEM_MAIN_MENU = 3;
	int INGAME_MENU_ITEM_RESUME = 4;
	int INGAME_MENU_ITEM_SOUND_ON = 5;
	int INGAME_MENU_ITEM_SOUND_OFF = 6;
	int INGAME_MENU_ITEM_CONTINUE = 7;
	int INGAME_MENU_ITEM_TRY_AGAIN = 8;
	
	// Game state stuff
	float readyDelay = 1.0f;
	float slamDelay = 2;
	/// <summary>
	/// Game states are numbered 2 to 6; neither 0 nor 1 is used, so a default int is not a valid
	/// state.
	/// </summary>
	int GAME_STATE_READY = 2;
	int GAME_STATE_PLAYING = 3;
	int GAME_STATE_LEVEL_FINISHED = 4;
	int GAME_STATE_GAME_OVER = 5;
	int GAME_STATE_TRICK_TIP = 6;
	
	// Animation frame number list
	int sampleRate = 5;
	
	/// <summary>
	/// 14 equals the number of entries in pushOffFrames.
	/// </summary>
	int pushOffStartFrame = 14;
	/// <summary>
	/// 91 also fills the first nine entries of pushOffFrames and the tail of raceLostFrames.
	/// </summary>
	int standingStillFrame = 91;
	int[] pushOffFrames =  new int[] { 91, 91, 91, 91, 91, 91, 91, 91, 91, 92, 93, 94, 95, 96 };
	
	/// <summary>
	/// All three pedal tables cycle through frames 1 to 6. Slow lists 15 entries, medium lists 12
	/// with each frame twice, and fast lists 6 with each frame once, so the slow table takes the
	/// most entries to get through one cycle.
	/// </summary>
	int[] pedalSlowFrames = new int[] { 1, 1, 1, 1, 2, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6 };
	int[] pedalMediumFrames = new int[] { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6 };
	int[] pedalFastFrames = new int[] { 1, 2, 3, 4, 5, 6 };
	int[] bunnyHopFrames = new int[] { 11, 12, 13, 14, 15, 15, 15, 16, 17, 18 };
	/// <summary>
	/// Backflip and frontflip share one shape: five consecutive frames with the middle one listed
	/// three times (24 here, 29 for the frontflip).
	/// </summary>
	int[] backflipFrames = new int[] { 22, 23, 24, 24, 24, 25, 26 };
	int[] frontflipFrames = new int[] { 27, 28, 29, 29, 29, 30, 31 };
	int[] tailwhipFrames = new int[] { 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, 54 };
	int[] threeSixtyOllieFrames = new int[] { 55, 56, 57, 58, 59, 59, 60, 60, 61, 62, 63 };
	int[] fiveOGrindFrames = new int[] { 66, 67, 68 };
	int[] noseGrindFrames = new int[] { 69, 70, 71 };
	/// <summary>
	/// The sequence is a palindrome: 11, 12, 13 lead into 33 to 36 and then run back out in
	/// reverse, ending on 11.
	/// </summary>
	int[] supermanFrames = new int[] { 11, 12, 13, 33, 34, 35, 36, 36, 35, 34, 33, 13, 12, 11 };
	int[] barSpinFrames = new int[] { 11, 12, 13, 14, 77, 78, 79, 80, 81, 82, 83, 84, 18 };
	/// <summary>
	/// Both landing tables start and end on frame 18. The hard one holds 20 and 19 longer, with 8
	/// entries against 4.
	/// </summary>
	int[] landHardFrames = new int[] { 18, 19, 20, 20, 20, 19, 19, 18 };
	int[] landSoftFrames = new int[] { 18, 19, 19, 18 };
	int[] smithGrindFrames = new int[] { 65, 76, 75 };
	int[] feebleGrindFrames = new int[] { 72, 73, 74 };
	int[] fiftyFiftyFrames = new int[] { 0 };
	int[] victoryFrames = new int[] { 99, 100, 101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111 };
	/// <summary>
	/// This reverses the push-off motion: it goes from 96 down to 92 and then stays on 91, while
	/// pushOffFrames rises from 91 to 96.
	/// </summary>
	int[] raceLostFrames = new int[] { 96, 95, 94, 93, 92, 91, 91, 91, 91, 91, 91, 91, 91 };
	int[] noHandsFrames = new int[] { 11, 12, 13, 14, 112, 113, 114, 115, 116, 116, 117, 118, 119, 120 };
	/// <summary>
	/// This is the noHandsFrames sequence with 116 listed six times instead of twice, giving 18
	/// entries against 14.
	/// </summary>
	int[] noHandsFlipFrames = new int[] { 11, 12, 13, 14, 112, 113, 114, 115, 116, 116, 116, 116, 116, 116, 117, 118, 119, 120 };
	
	int[] SKATER_pushOffFrames = new int[] { 112, 112, 113, 114, 115, 116 };
	int[] SKATER_pushFrames = new int[] { 0, 1, 2, 3, 4, 5, 6, 6, 6, 7, 8 }; // Only use 0 when changing to push sequence
	/// <summary>
	/// Most SKATER_ air tables end on 16, 17; the two 360 ollie tables end on 73, 74 instead.
	/// Nollie variants open on 33, 34 where regular ones open on 11, 12.
	/// </summary>
	int[] SKATER_ollieFrames = new int[] { 11, 12, 13, 14, 14, 14, 15, 16, 17 };
	int[] SKATER_kickflipFrames = new int[] { 11, 12, 22, 23, 24, 25, 26, 27, 27, 27, 16, 17 };
	int[] SKATER_nollieFrames = new int[] { 33, 34, 35, 15, 16, 17 };
	int[] SKATER_nollieFlipFrames = new int[] { 33, 34, 35, 36, 37, 38, 39, 40, 41, 16, 17 };
	int[] SKATER_threeSixtyKickflipFrames = new int[] { 11, 12, 13, 44, 45, 46, 47, 48, 49, 50, 51, 52, 16, 17 };
	int[] SKATER_threeSixtyOllieFrames = new int[] { 11, 12, 66, 67, 68, 69, 70, 71, 72, 73, 74 };
	int[] SKATER_nollieThreeSixtyFlipFrames = new int[] { 33, 34, 35, 94, 95, 96, 97, 98, 117, 118, 16, 17 };
	int[] SKATER_popshuvitFrames = new int[] { 11, 12, 13, 55, 56, 57, 58, 59, 60, 61, 16, 17 };
	int[] SKATER_nolliePopshuvitFrames = new int[] { 33, 34, 35, 43, 53, 54, 62, 63, 64, 65, 16, 17 };
	/// <summary>
	/// This is SKATER_threeSixtyOllieFrames with its first two frames 11, 12 swapped for 33, 34;
	/// frames 66 to 74 are identical.
	/// </summary>
	int[] SKATER_nollieThreeSixtyOllieFrames = new int[] { 33, 34, 66, 67, 68, 69, 70, 71, 72, 73, 74 };
	
	int[] SKATER_fiveOFrames = new int[] { 77, 78, 79 };
	/// <summary>
	/// The 18 entries are symmetric at the ends: 11 and 21 open and close the sequence around
	/// twelve entries of 119.
	/// </summary>
	int[] SKATER_backflipFrames = new int[] { 11, 21, 76, 119, 119, 119, 119, 119, 119, 119, 119, 119, 119, 119, 119, 120, 21, 11 };
	int[] SKATER_backLipFrames = new int[] { 9, 10 };
	int[] SKATER_darkSlideFrames = new int[] { 28, 29, 30 };
	int[] SKATER_willyGrindFrames = new int[] { 19, 31, 32 };
	int[] SKATER_boardslideFrames = new int[] { 19, 20 };
	int[] SKATER_krookedGrindFrames = new int[] { 80, 81, 82 };
	int[] SKATER_backSmithFrames = new int[] { 83, 84, 85 };
	int[] SKATER_bluntFrames = new int[] { 88, 89, 90 };
	int[] SKATER_fiftyFiftyFrames = new int[] { 91 };
	/// <summary>
	/// Both SKATER_ landing tables show only frame 87, soft for 3 entries and hard for 5.
	/// </summary>
	int[] SKATER_landSoftFrames = new int[] { 87, 87, 87 };
	int[] SKATER_landHardFrames = new int[] { 87, 87, 87, 87, 87 };
	int[] SKATER_victoryFrames = new int[] { 11, 12, 13, 99, 100, 101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111 };
	int[] SKATER_raceLostFrames = new int[] { 11, 11, 11 };
	
	float collisionBuffer = 0.7f;
	
	
	/****************************
	 * END APP SPECIFIC SECTION *
	 ***************************/
	
	int lastRandomTrick = -1;
	/// <summary>
	/// Both start at -1, and no TRICK_ constant is below 1, so the starting value matches no trick.
	/// </summary>
	int lastRandomGrind = -1;
	
	/// <summary>
	/// The BMX arrays hold 4, 5 and 4 slots and the skater arrays 8, 6 and 8. Until filled, every
	/// slot is 0, which equals no TRICK_ constant.
	/// </summary>
	int[] randomBmxFlatTricks = new int[ 4 ];
	int[] randomBmxJumpTricks = new int[ 5 ];
	int[] randomBmxGrindTricks = new int[ 4 ];
	int[] randomSkaterFlatTricks = new int[ 8 ];
	int[] randomSkaterJumpTricks = new int[ 6 ];
	int[] randomSkaterGrindTricks = new int[ 8 ];
	
	/// <summary>
	/// Trick codes run from 1 to 42 without gaps.
	/// </summary>
	int TRICK_PEDAL = 1;
	int TRICK_BUNNY_HOP = 2;
	int TRICK_BACKFLIP = 3;
	int TRICK_FRONTFLIP = 4;
	int TRICK_SUPERMAN = 5;
	int TRICK_NOHANDS_FLIP = 6;
	int TRICK_360_JUMP = 7;
	int TRICK_BARSPIN = 8;
	int TRICK_TAILWHIP = 9;
	int TRICK_NOHANDS = 10;
	int TRICK_PEG_GRIND = 11;
	int TRICK_ICEPICK = 12;
	int TRICK_TOOTHPICK = 13;
	int TRICK_BMX_FEEBLE = 14;
	int TRICK_BMX_SMITH = 15;
	// Second order tricks (any extra grind needs to go after TRICK_BMX_SMITH!)
	int TRICK_OLLIE = 16;
	int TRICK_NOLLIE = 17;
	int TRICK_PUSH = 18;
	int TRICK_5050_GRIND = 19;
	int TRICK_KICKFLIP = 20;
	int TRICK_NOLLIEFLIP = 21;
	int TRICK_360_OLLIE = 22;
	int TRICK_NOLLIE_360_OLLIE = 23;
	int TRICK_POPSHUV = 24;
	int TRICK_NOLLIE_POPSHUV = 25;
	int TRICK_360_KICKFLIP = 26;
	int TRICK_NOLLIE_360_KICKFLIP = 27;
	int TRICK_SKATER_BACKFLIP = 28;
	int TRICK_KROOKS = 29;
	int TRICK_NOSESLIDE = 30;
	int TRICK_NOSE_BLUNT = 31;
	int TRICK_FIVE_O = 32;
	int TRICK_BOARDSLIDE = 33;
	int TRICK_SMITH_GRIND = 34;
	int TRICK_DARKSLIDE = 35;
	int TRICK_BACKLIP = 36;
	int TRICK_LAND_SOFT = 37;
	int TRICK_LAND_HARD = 38;
	int TRICK_PUSH_OFF = 39;
	int TRICK_VICTORY = 40;
	int TRICK_RACE_LOST = 41;
	int TRICK_DOUBLE_BACKFLIP = 42;
	
	/// <summary>
	/// This is one more than the largest code, 42, so an array of this length can be indexed
	/// directly by every TRICK_ value, with index 0 left unused.
	/// </summary>
	int numberOfTricks = 43;
	/// <summary>
	/// Each combo frame is smaller than the length of the frame table named for the same trick.
	/// SKATER_ollieFrames has 9 entries (indices 0 to 8), bunnyHopFrames has 10 and
	/// SKATER_kickflipFrames has 12. SKATER_pushFrames has 11, and its entry 7 is frame 6.
	/// </summary>
	int ollieComboFrame = 8;
	int bunnyHopComboFrame = 8;
	int kickflipComboFrame = 9;
	int nollieFlipComboFrame = 9;
	int threeSixtyKickflipComboFrame = 9;
	int threeSixtyOllieComboFrame = 9;
	int popShuvComboFrame = 9;
	int nollie360KickflipComboFrame = 9;
	int nollie360OllieComboFrame = 9;
	int nolliePopshuvComboFrame = 9;
	int pushComboFrame = 7;
	
	float gameOverDelay = 3.0f;
	
	Color guiTextColor = new Color(0.3f, 0.3f,0.3f,1);
	Color guiComboLandedColor = new Color(0.1f,0.1f,0.2f,1);
	Color guiComboFailedColor = new Color(0.9f,0.2f,0.2f,1);
	Color guiMenuTextColor = new Color(0.8f, 0.9f, 0.9f, 1);
	Color guiMenuColor = new Color(0.9f, 0.8f, 0.4f, 1);
	Color guiMenuPressedColor = new Color(0.5f, 0.1f, 0.1f, 1);
	
	/// <summary>
	/// The red and blue channels of 1.9 exceed 1; Unity's Color stores them as given rather than
	/// clamping them.
	/// </summary>
	Color gameOfSkateRedColor = new Color(1.9f, 0.5f, 0.4f, 1);
	Color gameOfSkateBlueColor = new Color(0.4f, 0.8f, 1.9f, 1);
	
	// Level variables
	bool useLedgeSoundOnRails = true;
	float boulderTriggerDistance = 100;
	int locationNumberForObjects = 1;
	int theLevelNumber = 1;
	float centerX = -16.75f;
	float centerY = -10.25f;
	
	float mainCameraOffsetY = -5;
	float mainCameraOffsetX = 10;
	float maxDelta = 0.055f;
	bool standingStill = true;
	
	
	/* Recording and Playback stuff */
	float frameRecordDelay = 0.01f;
	/// <summary>
	/// Ghost playback states are 1 to 3, again with no zero.
	/// </summary>
	bool firstFramePlayback = true;
	int GHOST_PLAYBACK_PLAYING = 1;
	int GHOST_PLAYBACK_LERPING_TO_LAST = 2;
	int GHOST_PLAYBACK_FINISHED = 3;
	float finishDelay = 2.0f;
	float trickTipDelay = 0.5f;
	
	// Coords within the gui atlas
	float[] guiTokenCoords = new float[] {2,2,68,68};
	/// <summary>
	/// Like guiTokenCoords above, each rectangle is four numbers: a smaller corner pair, then a
	/// larger one. For example, the token spans 2 to 68 on both axes, a 66 by 66 cell.
	/// </summary>
	float[] guiSkullCoords = new float[] { 71,2,128,68 };
	/// <summary>
	/// The up and down images of each button are the same size, 145 by 84, and sit side by side: up
	/// from 1 to 146, down from 147 to 292.
	/// </summary>
	float[] guiButtonPushUpCoords = new float[] {1,74,146,158};
	float[] guiButtonPushDownCoords = new float[] {147,74,292,158};
	float[] guiButtonTrickUpCoords = new float[] {1,164,146,248};
	float[] guiButtonTrickDownCoords = new float[] {147,164,292,248};
	float[] guiJoystickKnobCoords = new float[] {418,2,509,80};
	float[] guiJoystickRingCoords = new float[] {319,90,491,237};
	/// <summary>
	/// This spans 5 to 260 by 253 to 508, the 255 by 255 square that the nine guiScoreStarCoords
	/// cells below divide into a 3 by 3 grid.
	/// </summary>
	float[] guiScoreStarCoords = new float[] {5,253,260,508};
	/// <summary>
	/// Both pause images are 95 by 95, with dark at 305 to 400 and light at 402 to 497 on the same
	/// rows.
	/// </summary>
	float[] guiPauseCoordsLight = new float[] {402,273,497,368};
	float[] guiPauseCoordsDark = new float[] {305,273,400,368};
	float[] guiBailedCoords = new float[] {273,402,506,507};
	float[] guiRaceHourglass = new float[] {133,1,175,67};
	
	/// <summary>
	/// The cells go row by row and are 85 by 85 each. Cells 1 to 3 share the band 253 to 338, cells
	/// 4 to 6 share 338 to 423, and cells 7 to 9 share 423 to 508. Within a row the other axis
	/// steps 5, 90, 175, 260.
	/// </summary>
	float[] guiScoreStarCoords1 = new float[] { 5,253,90,338 };
	float[] guiScoreStarCoords2 = new float[] { 90,253,175,338 };
	float[] guiScoreStarCoords3 = new float[] { 175,253,260,338 };
	float[] guiScoreStarCoords4 = new float[] { 5,338,90,423 };
	float[] guiScoreStarCoords5 = new float[] { 90,338,175,423 };
	float[] guiScoreStarCoords6 = new float[] { 175,338,260,423 };
	float[] guiScoreStarCoords7 = new float[] { 5,423,90,508 };
	float[] guiScoreStarCoords8 = new float[] { 90,423,175,508 };
	float[] guiScoreStarCoords9 = new float[] { 175,423,260,508 };
	
	int backToMenuPanel = 1;
	int numberOfBackflipRotations = 1;
	bool achievedLives = true;
	float finalTimerAccuracy = 1000;
	
	/// <summary>
	/// A map at both limits would hold 200 × 50 = 10000 tiles.
	/// </summary>
	int maxTilesWide = 200;
	int maxTilesHigh = 50;
	/// <summary>
	/// On X the start of 24 is greater than the end of -28, a span of 52. On Y the start of -8.5 is
	/// below the end of 26, a span of 34.5.
	/// </summary>
	float midLayerStartX = 24;
	float midLayerEndX = -28;
	float midLayerStartY = -8.5f;
	float midLayerEndY = 26;
	float menuPressedDelay = 0.25f;
	float revealTimer = 0.2f;
	float revealDelay = 1.0f;
	
	int flagCount = 3;
	float endgameMenuParentCameraOffsetX = 12f;
	float endgameMenuParentCameraOffsetY = -15.4f;
	
	
	/// <summary>
	/// Menu codes 1 to 8 are all distinct, and again none is 0.
	/// </summary>
	int MENU_LEVEL_COMPLETE = 1;
	int MENU_GAME_OVER = 2;
	int MENU_PAUSE = 3;
	int MENU_RACE_WON = 4;
	int MENU_RACE_LOST = 5;
	int MENU_INGAME = 6;
	int MENU_ENDGAME_WIN = 7;
	int MENU_ENDGAME_LOSE = 8;
		
	Color resetButtonColor = new Color(1,1,1,1);
	/// <summary>
	/// This is a 0.4 grey, set against resetButtonColor's plain white.
	/// </summary>
	Color diabledButtonColor = new Color(0.4f, 0.4f, 0.4f, 1);
	
	ArrayList hiddenTokens = new ArrayList(); // List of tile objects (hidden token objects)
	ArrayList hiddenTokenMapCoords = new ArrayList(); // List of hidden token map coords (2D Array of 2 items containing X & Y tile coords in map)
	
	// Game logic stateful vars
	float trickTimeBuffer = 0.1f; //Time in seconds in which a trick can be buffered in before the rider hits the ground. 0.08 was too short
	/// <summary>
	/// -9999 puts both times far before play begins. At a time of 0 the gap is 9999 s, much more
	/// than the 0.1 s trickTimeBuffer above.
	/// </summary>
	float lastFallTime = -9999;
	float lastJumpTime = -9999;
	bool trickBufferAllowed = true;
	
	
	// Hazards vars
	Vector3 carVelocity = new Vector3(-18,-15,0);
	/// <summary>
	/// The bird uses the same velocity as the car. The two boulder velocities share a y of -15 and
	/// differ only in x, -15 against -5.
	/// </summary>
	Vector3 birdVelocity = new Vector3(-18,-15,0);		
	Vector3 boulderVelocity = new Vector3(-15,-15,0);
	Vector3 boulderSlowVelocity = new Vector3(-5,-15,0);
	
	/// <summary>
	/// The two horizontal wheel offsets are not mirror images: -6.1 on one side and 5.30 on the
	/// other.
	/// </summary>
	float carWheelYOffset = 1.39f; 
	float carWheelLHSXoffset = -6.1f; 
	float carWheelRHSXoffset = 5.30f; 
	int debugCurrFrame = -1;
	
	/* Joystick and touch input stuff */
	int JOY_NORTH = 1;
	/// <summary>
	/// Directions are numbered 1 to 8 clockwise from north, so a step clockwise adds one, and 8
	/// (north-west) is followed by 1 (north).
	/// </summary>
	int JOY_NORTH_EAST = 2;
	int JOY_EAST = 3;
	int JOY_SOUTH_EAST = 4;
	int JOY_SOUTH = 5;
	int JOY_SOUTH_WEST = 6;
	int JOY_WEST = 7;
	int JOY_NORTH_WEST = 8;
	float joystickMoveDist = 2.5f;
	float joystickMoveDistHorizOffset = 0.5f;
	float joystickDelay = 0.5f;
	float diagonalRatio = 0.6f;
	float lowerHalfDiagonalRatio = 0.8f;
	/// <summary>
	/// Unity touch finger IDs start at 0, so -1 here and in the three button fields below means no
	/// touch is tied to them.
	/// </summary>
	int currentTouchID = -1;
	Vector2 startSwipePos = new Vector2(0,0);
	float minSwipeDistance = 10.0f;
	/// <summary>
	/// This is a double, unlike the float timing fields around it.
	/// </summary>
	double swipeTimeout = 1.0;
	float buttonDownDelay = 0.1f;
	int pushButtonTouchID = -1;
	int trickButtonTouchID = -1;
	int swipeButtonTouchID = -1;
	
	
	float autoModeTrickScore = 100;
	float trickRowOffsetAmount = 3.13f;
	// Miscelaneous used fields
	float textRowsVisible = 2;
	
	int tilesBelowToCheck = 7;
	int tilesAheadToCheck = 3;
	
	float timerAccuracy = 10;
	/// <summary>
	/// The slerp speeds rise from slow at 5, to normal at 8, to grind at 10, to fast at 27.
	/// </summary>
	float slowRotationSlerpSpeed = 5.0f;
	float rotationSlerpSpeed = 8.0f;
	float fastRotationSlerpSpeed = 27.0f;
	float grindRotationSlerpSpeed = 10.0f;
	
	int POINT_REAR = 1;
	int prevCurrentTileID = -1;
	Tile[] rangeTiles = new Tile[24]; // an array that contains the tiles surrounding the skater.
	Tile[] closeRangeTiles = new Tile[11]; // contains the tiles closer to the skater for optimised collision detection
		
	/// <summary>
	/// Multiplied by framesAcross, 0.08984375 × 11 = 0.98828125, just under 1.
	/// </summary>
	float frameFraction = 0.08984375f; // the nudge required for the sprite correspondent to the animation frame number
	int framesAcross = 11; // the number of frames across		
	bool firstTimeKamcord = true;
	
	/// <summary>
	/// At 0.15 s this is longer than the 0.1 s trickTimeBuffer.
	/// </summary>
	float inertiaTrickJumpBuffer = 0.15f;
	
	float popBoostMinXForce = 45;
	float carHornDelay = 5.0f;	
	
	bool collisionLock = true;
	

	Vector3 jumpStartPos = new Vector3(0,0,0);
	
	/// <summary>
	/// Copies an ArrayList into a Vector2 array of the same length, unboxing each element in order.
	/// An empty list gives an empty array, and a null list throws at Count. An element that is null
	/// or not a boxed Vector2, even a boxed Vector3, makes the cast throw, because unboxing needs
	/// the exact type.
	/// </summary>
	private Vector2[] ArrayListToVector2( ArrayList targetList )
	{
		Vector2[] returnArray = new Vector2[ targetList.Count ];
		for( int i = 0; i < targetList.Count; ++i )
		{
			returnArray[i] = (Vector2) targetList[i];
		}
		return returnArray;
	}
	
	
}
