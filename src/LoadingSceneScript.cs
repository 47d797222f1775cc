/*
 * Starts loading the in-game scene asynchronously when the component starts. LoadTheLevel and
 * UpdateDUD form a second path that keeps the load operation in ao and, frame by frame, animates a
 * loading caption and spins a progress picture.
 */
using UnityEngine;
using System.Collections;

public class LoadingSceneScript : MonoBehaviour {
	AsyncOperation ao;
	private bool firstRun = true;
	private string loadText = string.Empty;
	private float animateTimer = 0.0f;
	private float animateDelay = 0.6f;
	private int dotCount = 0;
	public Transform progressPic;
	public Transform loading3DText;
	private TextMesh loadingTextMesh;

	void Start() {
		loadingTextMesh = (TextMesh) loading3DText.GetComponent("TextMesh");
		Application.LoadLevelAsync(GlobalSettings.SCENE_INGAME);
	}

	private int frameCheckCounter = 0;
	private IEnumerator LoadTheLevel()
	{
		ao = Application.LoadLevelAsync(GlobalSettings.SCENE_INGAME);
		
		yield return 0;
	}
	
	void Update() {
	}

	private void UpdateDUD() {
		if(firstRun) {
			firstRun = false;
			StartCoroutine(LoadTheLevel());
		}
		
		animateTimer += Time.deltaTime;
		if(animateTimer > animateDelay) {
			dotCount++;
			
			if(dotCount==1) {
				loadText = "Loading.";
			} else if(dotCount==2) {
				loadText = "Loading..";
			} else if(dotCount==3) {
				loadText = "Loading...";
			} else if(dotCount==4) {
				// Reaching 4 resets the count without changing loadText, so "Loading..." stays for
				// two 0.6-second steps before the cycle restarts at one dot.
				dotCount = 0;
			}
			animateTimer = 0f;
		}
		
		loadingTextMesh.text = loadText;
		
		progressPic.Rotate(0.0f, 150f*Time.deltaTime, 0.0f);
	}
}
