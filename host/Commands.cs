// The host's input: one command a line, fed to the engine stand-in as a player's touches and keys.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Commands
{
	public void Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		switch (w[0])
		{
			case "wait":
				for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame();
				break;
			case "tap":
				Transform t = Find(w[1], w.Length > 2 ? int.Parse(w[2]) : 1);
				Vector2 at = t == null ? new Vector2(-1, -1) : Engine.ScreenPoint(t);
				if (t == null) Engine.Log.WriteLine("no object " + w[1]);
				else if (at.x < 0 || at.x > Screen.width || at.y < 0 || at.y > Screen.height) Engine.Log.WriteLine(w[1] + " is not on screen");
				else Tap(at);
				break;
			case "touch":
				Engine.Press(new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)));
				break;
			case "release":
				Engine.Release();
				break;
			case "key":
				Engine.Key(Enum.Parse<KeyCode>(w[1]));
				Engine.Frame();
				break;
			case "fire":
				Tap(Input.mousePosition);
				break;
			case "show":
				Engine.Log.WriteLine("scene " + Application.loadedLevel);
				foreach (string text in Texts()) Engine.Log.WriteLine("  " + text);
				break;
			default:
				Engine.Log.WriteLine("unknown command: " + line);
				break;
		}
	}

	// A press for one frame, then the release for one frame.
	static void Tap(Vector2 at)
	{
		Engine.Press(at);
		Engine.Frame();
		Engine.Release();
		Engine.Frame();
	}

	// The n-th live, active object of that name (1 = the first made).
	public static Transform Find(string name, int n = 1) =>
		Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).Skip(n - 1).FirstOrDefault()?.transform;

	// "name: text" for each text on screen: a TextMesh whose renderer an enabled camera sees, or an enabled GUIText.
	public static List<string> Texts()
	{
		var texts = new List<string>();
		foreach (GameObject o in Engine.Objects)
		{
			TextMesh mesh = o.GetComponent<TextMesh>();
			Renderer r = o.GetComponent<Renderer>();
			GUIText gui = o.GetComponent<GUIText>();
			string text = mesh != null && r != null && r.isVisible ? mesh.text : gui != null && gui.enabled && o.activeInHierarchy ? gui.text : "";
			if (text != "") texts.Add(o.name + ": " + text.Replace("\n", " / "));
		}
		return texts;
	}
}
