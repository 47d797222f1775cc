// The scene table: what Unity's scene files held for each build index, built in code. Every public field
// that a scene set in the Inspector gets an object named after the field, made by its type (see Make) and
// laid out in front of the camera that the script uses for it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	// Transforms that the scripts read as TextMesh; they get no collider, as text never takes a tap.
	static readonly Regex Texts = new Regex("Text|text|Number_|popupTitle|GUI_levelInfo|Unlocked\\d|Achievements\\d");

	// The prefab fields and the script each prefab carries.
	static readonly Dictionary<string, Type> Prefabs = new Dictionary<string, Type> {
		{ "boulderMaster", typeof(Boulder) }, { "skullBoulderMaster", typeof(Boulder) }, { "scooterMaster", typeof(Scooter) },
		{ "buggyMaster", typeof(Buggy) }, { "carMaster", typeof(Car) }, { "birdMaster", typeof(Bird) },
		{ "ghoulMaster", typeof(GhoulScript) }, { "pitchForkMaster", typeof(PitchForkScript) }, { "shroomMaster", typeof(ShroomScript) },
		{ "starMaster", typeof(StarRotationScript) }, { "tokenLIFE", typeof(TokenRotationScript) } };

	static Dictionary<string, GameObject> made;
	static Dictionary<string, Object> assets;
	static Dictionary<Camera, int> slots;
	static int offstage;

	// Starts the game as a player would: fresh engine, saved progress in prefsPath, the splash (or another scene).
	public static void Start(string prefsPath, int scene = 0)
	{
		Engine.Reset(prefsPath);
		Engine.SceneBuilder = Build;
		Engine.LoadScene(scene);
	}

	public static void Build(int index)
	{
		made = new Dictionary<string, GameObject>();
		assets = new Dictionary<string, Object>();
		slots = new Dictionary<Camera, int>();
		offstage = 0;
		switch (index)
		{
			case 0: Splash(); break;
			case 1: MainMenu(); break;
			case 2: LevelSelect(); break;
			case 3: Add<LoadingSceneScript>(Cam("Main Camera", 1000, 0, 160)); break;
			case 4: Game(); break;
			case 5: Add<Scene1Script>(Cam("Main Camera", 1000, 0, 160)); break;
			case 6: Add<Scene2Script>(Cam("Main Camera", 1000, 0, 160)); break;
			case 7: EndGame(); break;
			case 8: Add<Scene0Script>(Cam("Main Camera", 1000, 0, 160)); break;
		}
	}

	static void Splash()
	{
		Camera cam = Cam("Main Camera", 1000, 0, 160);
		Add<StartSceneScript>(cam);
		Child("loadingPanel3DText", "loadingPanelParent", 0, 0);
		// The second script's loading panel is the splash's own; its logo is its own object, off stage as
		// the splash's later parts, since it sends that logo off screen every frame, which would hide the
		// second splash logo.
		Obj("secondSplashLogo", null);
		made["tgLogo"] = made["secondSplashLogo"];
		Add<StartSceneSecondScript>(cam).transform.position = new Vector3(1000, 0, 0);
		Child("loadingPanelProgressPic", "loadingPanelParent", 0, -40);
		new GameObject("IpadRotation").AddComponent<IpadRotation>();
		new GameObject("PauseAndAwakeHandlerObject").AddComponent<PauseAndAwakeHandlerObject>();
	}

	static void MainMenu()
	{
		Camera main = Cam("mainMenuCamera", 3000, 0, 160), loc = Cam("locationMenuCamera", 670, 0, 160);
		Camera settings = Cam("settingsMenuCamera", 4000, 0, 160), extras = Cam("extrasMenuCamera", 970, 857, 160);
		Camera upgrade = Cam("upgradeMenuCamera", 5000, 0, 160);
		Add<MenuScript_A>(main, f => f.StartsWith("location") ? loc : f.StartsWith("settings") ? settings
			: f.StartsWith("extras") || f == "changeRideParent" ? extras : f.StartsWith("buyNow") ? upgrade : main);
		Child("loadingPanel3DText", "loadingPanelParent", 0, 0);
		// The location menu's own parts ride with its camera as it slides; each panel's texts sit on the
		// panel that CreateGeneratedSprites makes at x 670 + 300 per location.
		foreach (var pair in made)
			if (pair.Key.StartsWith("locationMenu") && pair.Value.GetComponent<Camera>() == null)
			{
				Transform t = pair.Value.transform;
				Match m = Regex.Match(pair.Key, "(Unlocked|Achievements|InApp)(\\d?)$");
				int n = m.Success ? (m.Groups[2].Value == "" ? 5 : int.Parse(m.Groups[2].Value)) : 0;
				if (n > 0) t.position = new Vector3(370 + 300 * n, m.Groups[1].Value == "Unlocked" ? -60 : m.Groups[1].Value == "Achievements" ? -80 : -130, -1);
				else { t.position = new Vector3(t.position.x, t.position.y, -1); t.parent = loc.transform; }
			}
	}

	static void LevelSelect()
	{
		Camera level = Cam("levelSelectMenuCamera", 1000, 0, 160), race = Cam("raceMenuCamera", 3000, 0, 160);
		Add<MenuScript_B>(level, f => f.StartsWith("race") || f.StartsWith("achievementFlag") ? race : level);
		Child("loadingPanel3DText", "loadingPanelParent", 0, 0);
		Child("loadingPanelProgressPic", "loadingPanelParent", 0, -40);
		// Button masters at the top left of the 5 x 3 grid the script clones them into (90 across, 85 down).
		foreach (string p in new[] { "levelSelect", "race" })
		{
			Camera cam = p == "race" ? race : level;
			foreach (string f in new[] { "Button_MASTER", "ButtonLocked_MASTER", "ButtonNumber_MASTER" })
				Size(At(made[p + f].transform, cam, -180, 85, -1), 60);
		}
		At(made["achievementLivesMaster"].transform, level, -200, 65, -1);
		At(made["achievementScoreMaster"].transform, level, -180, 63, -1);
		At(made["achievementTokenMaster"].transform, level, -160, 65, -1);
		Transform glow = made["levelSelectButtonHighlighted"].transform;
		glow.position = new Vector3(glow.position.x, glow.position.y, 1);
	}

	static void Game()
	{
		Camera cam = Cam("mainCamera", -16.75f, -10.25f, 20);
		made["mainCameraActualCamera"] = cam.gameObject;
		cam.gameObject.AddComponent<TCUp_sightManager>();
		LevelSetup setup = Add<LevelSetup>(null);
		SkaterControl skater = new GameObject("SkaterControl").AddComponent<SkaterControl>();
		skater.levelSetupScript = setup;
		Fill(skater, _ => cam);
		Transform gui = made["inGameGuiParent"].transform, popup = made["endgameMenuParent"].transform;
		gui.position = new Vector3(cam.transform.position.x, cam.transform.position.y, 0);
		popup.position = cam.transform.position + new Vector3(12, -15.4f, 0);
		int n = 0;
		foreach (var pair in made)
			if (pair.Key.StartsWith("popup"))
			{
				Place(pair.Value.transform, cam, n++, cam.transform.position.z + 5);
				pair.Value.transform.parent = popup;
			}
			else if (pair.Key.StartsWith("GUI_") || pair.Key == "loadingIcon" || pair.Key == "pushButtonNew" || pair.Key.StartsWith("ingameMenu"))
				pair.Value.transform.parent = gui;
		// The rider: hazards are hit by rays from its points along +z, so it stands in front of them (z -0.6).
		// Its points span the box that SkaterControl samples around it: a third of its size each way,
		// centred half a tile up.
		Transform rider = made["theSkater"].transform;
		Object.Destroy(rider.GetComponent<Collider>());
		rider.position = new Vector3(rider.position.x, rider.position.y, -2);
		Point(rider, "MidPoint", 0, 0);
		Point(rider, "LeftPoint", -GlobalSettings.skaterWidth / 3, 0);
		Point(rider, "HeadPoint", 0, GlobalSettings.tileWidth / 2 + GlobalSettings.skaterHeight / 3);
	}

	// The credits in EndGameScript's units: it scrolls the text 0.7 a second for 45 s, so a view 32 high
	// (orthographic size 16) sees it rise from the bottom edge out past the top.
	static void EndGame()
	{
		Camera cam = Cam("Main Camera", 1000, 0, 16);
		Add<EndGameScript>(cam);
		At(made["scrollingTextParent"].transform, cam, 0, -15, 0);
		Child("textTitle", "scrollingTextParent", 0, 2);
		Child("textTitleShadow", "scrollingTextParent", 0.1f, 1.9f);
		Child("textBody", "scrollingTextParent", 0, 0);
		Child("textBodyShadow", "scrollingTextParent", 0.1f, -0.1f);
	}

	// A script on its own object, its fields made in front of cam (or of the camera that camFor names).
	static T Add<T>(Camera cam, Func<string, Camera> camFor = null) where T : MonoBehaviour
	{
		T script = new GameObject(typeof(T).Name).AddComponent<T>();
		Fill(script, camFor ?? (_ => cam));
		return script;
	}

	static void Fill(MonoBehaviour script, Func<string, Camera> camFor)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(script) is Object o && o != null) continue;
			object value = Make(f.Name, f.FieldType, camFor);
			if (value != null) f.SetValue(script, value);
		}
	}

	// One object per field name in a scene, so scripts that name the same field share its object.
	static object Make(string name, Type type, Func<string, Camera> camFor)
	{
		if (type == typeof(Material) || type == typeof(Shader))
		{
			if (!assets.TryGetValue(name, out Object asset))
				assets[name] = asset = type == typeof(Shader) ? Shader.Find(name) : Mat(name);
			return asset;
		}
		if (type != typeof(Transform) && type != typeof(GameObject) && type != typeof(GUIText) && type != typeof(ParticleEmitter) && type != typeof(Camera))
			return null;
		if (!made.TryGetValue(name, out GameObject go))
		{
			if (type == typeof(Transform)) go = Obj(name, camFor(name)).gameObject;
			else (made[name] = go = new GameObject(name)).AddComponent(type == typeof(GameObject) ? typeof(AudioSource) : type);
			if (Prefabs.TryGetValue(name, out Type script))
			{
				Fill((MonoBehaviour)go.AddComponent(script), _ => null);
				// A hazard a tile across (a car, with a wheel at each end, two and a half), one unit deep; the pitchfork
				// and the ghoul as large as the rects that SkaterControl.HazardsAndTouchInput.cs builds around them (8 x 30, 12 x 18).
				go.GetComponent<BoxCollider>().size = name == "pitchForkMaster" ? new Vector3(8, 30, 1) : name == "ghoulMaster" ? new Vector3(12, 18, 1)
					: new Vector3(GlobalSettings.tileWidth * (name == "carMaster" ? 2.5f : 1), GlobalSettings.tileHeight, 1);
			}
		}
		return type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : (object)go.GetComponent(type);
	}

	// A shown object: a renderer with its material, and a text or a collider, in the next free place before cam.
	static Transform Obj(string name, Camera cam)
	{
		GameObject go = made[name] = new GameObject(name);
		go.AddComponent<MeshRenderer>().sharedMaterial = Mat(name);
		if (Texts.IsMatch(name)) go.AddComponent<TextMesh>();
		else go.AddComponent<BoxCollider>();
		if (cam == null) go.transform.position = new Vector3(-20000 - 100 * offstage++, -20000, 0);
		else
		{
			slots.TryGetValue(cam, out int n);
			slots[cam] = n + 1;
			Place(go.transform, cam, n, 0);
		}
		return go.transform;
	}

	// Slot n of an 8 x 6 grid over the middle 60% of cam's view (the edges are left to the parts that the
	// scripts pin to the corners); the collider is a third of a cell, so neighbours never overlap.
	static void Place(Transform t, Camera cam, int n, float z)
	{
		float h = cam.orthographicSize * 1.2f, w = h * Screen.width / Screen.height;
		Vector3 c = cam.transform.position;
		t.position = new Vector3(c.x - w / 2 + w * (n % 8 + 0.5f) / 8, c.y + h / 2 - h * (n / 8 % 6 + 0.5f) / 6, z + n / 48);
		Size(t, h / 18);
	}

	static Transform At(Transform t, Camera cam, float x, float y, float z)
	{
		Vector3 c = cam.transform.position;
		t.position = new Vector3(c.x + x, c.y + y, z);
		return t;
	}

	static void Size(Transform t, float size)
	{
		BoxCollider box = t.GetComponent<BoxCollider>();
		if (box != null) box.size = new Vector3(size, size, 1);
	}

	static Camera Cam(string name, float x, float y, float size)
	{
		GameObject go = made[name] = new GameObject(name) { tag = "MainCamera" };
		go.transform.position = new Vector3(x, y, -10);
		Camera cam = go.AddComponent<Camera>();
		cam.orthographicSize = size;
		return cam;
	}

	static Material Mat(string name) =>
		new Material(Shader.Find("Diffuse")) { name = name, mainTexture = (Texture)Resources.Load(name, typeof(Texture)) };

	static void Child(string child, string parent, float x, float y)
	{
		Transform c = made[child].transform, p = made[parent].transform;
		c.position = p.position + new Vector3(x, y, -1);
		c.parent = p;
	}

	static void Point(Transform rider, string name, float x, float y)
	{
		Transform t = new GameObject(name).transform;
		t.parent = rider;
		t.localPosition = new Vector3(x, y, 0);
	}
}
