/*
 * Runs the end-of-game credits screen. Start hides the loading indicator, starts the menu music
 * only if no shared music object is already playing, dims the background, turns the shadow text
 * black and fills the body text, then copies both texts to their shadows. Each frame Update waits
 * pauseDelay seconds and then scrolls the text parent upward. A Fire1 press, or scrolling for
 * longer than timeToScrollAll, shows the indicator and sets a flag, so the menu scene loads on the
 * next frame.
 */
using UnityEngine;

public class EndGameScript : MonoBehaviour
{	
	public Transform loadingHourglass;
	public GameObject soundButtonPress;
	public GameObject soundMenuMusic;
	public Transform		textTitle;
	public Transform		textBody;
	public Transform		textTitleShadow;
	public Transform		textBodyShadow;
	public Transform	scrollingTextParent;
	public Transform	endgameBackground;
	
	TextMesh		titleMesh;
	TextMesh		bodyMesh;
	TextMesh		titleMeshShadow;
	TextMesh		bodyMeshShadow;
	
	bool 	firstLoad = true;
	
	/// <summary>
	/// Set by input or timeout in one frame and acted on in the next, so the indicator is shown for
	/// one frame before the scene load.
	/// </summary>
	bool 	loadMenuNextFrame = false;
	
	float	pauseTimer = 0.0f;
	float	pauseDelay = 2.8f;
	float	timeSinceStart = 0.0f;
	bool	pauseFinished = false;
	/// <summary>
	/// Counted only after the pause; at 0.7 units per second the text rises about 31.5 units before
	/// the menu loads by itself.
	/// </summary>
	float	timeToScrollAll = 45.0f;
	
	bool	startMenuMusic = false;
	
	public bool IsIpodMusicPlaying()
	{
		return false;
	}	

	// Use this for initialization
	void Start ()
	{
		HideGUIButton(loadingHourglass);
		
		if(GlobalSettings.IsIphone5Aspect())
		{
			// Widens only the x scale, by 1.3, for the wider aspect; y and z stay as they are.
			endgameBackground.localScale = new Vector3(1.3f * endgameBackground.localScale.x, 1.0f * endgameBackground.localScale.y, 1.0f * endgameBackground.localScale.z);
		}
		
		// The indicator is placed at the top-right corner first, then hidden again so it stays
		// offscreen at whatever x the placement gave it.
		GlobalSettings.SetTransformRelativeToCorner(GlobalSettings.GUICorner.CORNER_TOP_RIGHT, 1, 1, loadingHourglass, Camera.main);
		HideGUIButton(loadingHourglass);
	
		// The music is started when no shared music object exists or the existing one is stopped;
		// if one is already playing, it carries on untouched.
		if(GlobalSettings.soundMenuMusic != null)
		{
			if(GlobalSettings.soundMenuMusic.GetComponent<AudioSource>().isPlaying)
			{
				startMenuMusic = false;
			}
			else
			{
				startMenuMusic = true;
			}
		}
		else
		{
			startMenuMusic = true;
		}
	
		// Play the menu music
		if (startMenuMusic && GlobalSettings.soundEnabled && !IsIpodMusicPlaying())
		{
			// Stored globally and kept across scene loads, so the next scene's check finds it
			// playing and does not restart it.
			GlobalSettings.soundMenuMusic = soundMenuMusic;
			soundMenuMusic.GetComponent<AudioSource>().Play();
			DontDestroyOnLoad(GlobalSettings.soundMenuMusic);
		}
		
		// Set Mettal Groud to be duller for better title colours
		endgameBackground.GetComponent<Renderer>().material.color = new Color(0.8f, 0.8f, 0.8f, 1.0f);
		
		// Get the TeketMesh Components
		titleMesh = (TextMesh)textTitle.GetComponent("TextMesh");
		bodyMesh = (TextMesh)textBody.GetComponent("TextMesh");
		titleMeshShadow = (TextMesh)textTitleShadow.GetComponent("TextMesh");
		bodyMeshShadow = (TextMesh)textBodyShadow.GetComponent("TextMesh");
		
		// Set colours of shadows (so they appear dark)
		textTitleShadow.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f , 0.0f, 1.0f);
		bodyMeshShadow.GetComponent<Renderer>().material.color = new Color(0.0f, 0.0f , 0.0f, 1.0f);
		
		// Set the text of the scrolling text
		bodyMesh.text = "Stickman BMX - (c) Example Studios 2012\n\n" +
			"Published by Sample Publishing\nwww.publisher.example\n\n" +
			"Programming & Art - Alex Carter\nAnimation & Design - Sam Morgan\n\n\n\n" +
			"Promotional Art:\nJordan Blake\n\n" +
			"Beta Testers:\nPat Green              Lee Brown\nTaylor Fox                Kim Gray\n" +
			"Robin Hale            Casey Lane\nDrew Page             Quinn Reed\n" +
			"Avery Stone                 Jamie Wade\nMorgan Ward          Riley West\n\n" +
			"Example Studios thanks:\nJordan Blake, Taylor Fox, Chris Hill\n" +
			"Dana Kerr, Evan Lowe, Frankie Moss\nGlen Nash, Harper Cole, Ira Dunn\n"+
			"Jules Ford, Kai Grant, Lou Hart\nMax Irwin, Noel James, Jamie Wade\n"+
			"Support at Prime31, Forum Helper, toucharcade.com\nskateboard.com.au, Unity 3D, shockwave-sound.com\n" +
			"The Regulars, Our Crew, Anyone else we forgot...\n\n\n\n\n\n\n\n\n" +
			"Keep Riding...";
		// Cop[y the text to the shadow
		bodyMeshShadow.text = bodyMesh.text;
		// The title text is not set here, so the shadow copies whatever the title already holds.
		titleMeshShadow.text = titleMesh.text;
	}
	
	void PlayAudio(GameObject audioObj)
	{
		if(GlobalSettings.soundEnabled)
		{
			// The volume setting is on a 0–100 scale; for example, 50 gives 0.5.
			audioObj.GetComponent<AudioSource>().volume = ( (GlobalSettings.soundVolume / 100.0f) * 1.0f);
			audioObj.GetComponent<AudioSource>().Play();
		}
	}
	
	void HideGUIButton(Transform buttonToHide)
	{	
		// Moving x by 99999 puts the button far offscreen; for example, x of 10 becomes -99989.
		// The -200 test stops a second call from shifting it again, and ShowGUIButton reverses the
		// move the same way.
		if(buttonToHide.position.x > -200.0f)
		{
			buttonToHide.position = new Vector3(buttonToHide.position.x - 99999.0f, buttonToHide.position.y, buttonToHide.position.z);
		}
	}
	
	void ShowGUIButton(Transform buttonToShow)
	{
		if(buttonToShow.position.x < -200.0f)
		{
			buttonToShow.position = new Vector3(buttonToShow.position.x + 99999.0f, buttonToShow.position.y, buttonToShow.position.z);
		}
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		if(firstLoad)
		{
			firstLoad = false;
		}
		
		if(pauseFinished == false)
		{
			pauseTimer += Time.deltaTime;
			
			// With a delay of 2.8, scrolling starts on the first frame after 2.8 seconds have
			// built up.
			if(pauseTimer > pauseDelay)
			{
				pauseFinished = true;
			}
		}
		else
		{
			timeSinceStart += Time.deltaTime;
			scrollingTextParent.Translate(0.0f, (0.7f * Time.deltaTime), 0.0f);
		}
		
		// The load check comes before the input and timeout checks, so once the flag is set, no
		// further press or timeout is handled.
		if(loadMenuNextFrame)
		{
			Application.LoadLevel(GlobalSettings.SCENE_MENU_A);
		}		
		else if (Input.GetButtonDown("Fire1")) 
		{
			ShowGUIButton(loadingHourglass);
			loadMenuNextFrame = true;
			PlayAudio(soundButtonPress);
		}
		else if(timeSinceStart > timeToScrollAll)
		{
			ShowGUIButton(loadingHourglass);
			loadMenuNextFrame = true;
		}
		
	}
}
