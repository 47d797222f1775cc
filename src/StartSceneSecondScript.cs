/*
 * Shows an animated loading panel after a fixed delay. Once timeDelay seconds have passed, Update
 * calls ShowLoadingScreen on every following frame. That call centres the panel on this object's x
 * and y and moves the logo to x = -9999. The dot text then advances every animateDelay seconds.
 */
using UnityEngine;
using System.Collections;

public class StartSceneSecondScript : MonoBehaviour {
	
	public Transform loadingPanelParent;
	public Transform loadingPanel3DText;
	public Transform loadingPanelProgressPic;
	TextMesh loadingTextMesh;
	
	public Transform tgLogo;
	
	float timeDelay = 2.0f;
	float timePass = 0.0f;
	
	private bool showLoadingIngame = false;
	float animateTimer = 0;
	float animateDelay = 0.6f;
	int dotCount = 0;
	string loadText = "Loading";
	
	private bool firstLoad = true;
	
	// Use this for initialization
	void Start () {
		if(loadingPanel3DText != null)
		{
			loadingTextMesh = (TextMesh) loadingPanel3DText.GetComponent("TextMesh");
		}
	}
	
	// Update is called once per frame
	void Update () {
		timePass += Time.deltaTime;
		if(timePass >= timeDelay)
		{
			ShowLoadingScreen();
		}
		if(showLoadingIngame)
		{
			UpdateLoadingInGame();
		}
		else
		{
			if(firstLoad)
			{
				firstLoad = false;
			}
		}
	}
	
	IEnumerator DoTheLoad()
	{
		
		yield return 0;
	}
	
	void ShowLoadingScreen()
	{
		showLoadingIngame = true;
		
		// The panel keeps its own z, so only its x and y follow this object.
		loadingPanelParent.position = new Vector3(transform.position.x, transform.position.y, loadingPanelParent.position.z);
		
		tgLogo.position = new Vector3(-9999, tgLogo.position.y, tgLogo.position.z);
	}
	
	void UpdateLoadingInGame()
	{
		
		animateTimer += Time.deltaTime;
		if(animateTimer > animateDelay)
		{
			dotCount += 1;
			if(dotCount == 1)
			{
				loadText = "Loading.";
			}
			else if(dotCount == 2)
			{
				loadText = "Loading..";
			}
			else if(dotCount == 3)
			{
				loadText = "Loading...";
			}
			else if(dotCount == 4)
			{
				loadText = "Loading....";
				dotCount = 0;
			}
			
			animateTimer = 0;
		}
		
		// The mesh is fetched only when loadingPanel3DText is assigned, so the panel can run
		// without text.
		if(loadingTextMesh != null)
		{
			loadingTextMesh.text = loadText;
		}
	}
}
