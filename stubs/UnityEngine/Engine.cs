// Not a Unity API: the host's handle on the engine stand-in (scene loads, frames, input, reset).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static System.Action<int> SceneBuilder;
		public static TextWriter Log = System.Console.Out;
		public static IEnumerable<GameObject> Objects => World.objects.ToList();

		public static void LoadScene(int index) => World.LoadScene(index);
		public static void Frame() => World.Frame();

		public static void Reset(string prefsPath)
		{
			PlayerPrefs.Save();
			PlayerPrefs.Open(prefsPath);
			World.objects.Clear();
			World.destroyQueue.Clear();
			World.cameras.Clear();
			World.pendingLevel = -1;
			World.frame = 0;
			Application.loadedLevel = 0;
			Time.time = 0;
			Time.timeScale = 1;
			Time.deltaTime = Time.step;
			Input.Reset();
			Screen.width = 960;
			Screen.height = 640;
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			Resources.Clear();
			Random.rng = new System.Random(0);
		}

		public static void Press(Vector2 screenPos) => Input.Press(screenPos);
		public static void Release() => Input.Release();
		public static void Key(KeyCode key) => Input.Key(key);

		// Where t shows on screen, through the enabled camera whose view holds it (else Camera.main).
		public static Vector2 ScreenPoint(Transform t)
		{
			Camera cam = World.cameras.FirstOrDefault(c => c.Sees(t.position)) ?? Camera.main;
			return cam.WorldToScreenPoint(t.position);
		}
	}
}
