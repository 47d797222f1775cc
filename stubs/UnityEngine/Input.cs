// A plain stand-in for Unity's Input on a touch device: one touch fed by the host (Engine.Press/Release),
// mirrored to the mouse and the "Fire1" button, keys fed by Engine.Key, and the device orientation.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum KeyCode
	{
		None = 0, Escape = 27, A = 97, D = 100, M = 109, O = 111, P = 112, S = 115,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
	}

	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		static readonly List<Touch> touchList = new List<Touch>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static bool releaseAfterFrame;

		public static Vector3 mousePosition { get; private set; }
		public static DeviceOrientation deviceOrientation { get; set; } = DeviceOrientation.LandscapeLeft;
		public static int touchCount => touchList.Count;
		public static Touch[] touches => touchList.ToArray();
		public static Touch GetTouch(int index) => touchList[index];
		public static bool GetMouseButton(int button) => button == 0 && touchCount > 0 && touchList[0].phase != TouchPhase.Ended;
		public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && touchCount > 0 && touchList[0].phase == TouchPhase.Began;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

		internal static void Press(Vector2 pos)
		{
			mousePosition = pos;
			if (touchCount == 0) touchList.Add(new Touch { position = pos, phase = TouchPhase.Began });
			else if (touchList[0].position != pos)
				touchList[0] = new Touch { position = pos, phase = touchList[0].phase == TouchPhase.Began ? TouchPhase.Began : TouchPhase.Moved };
		}

		// A press that no frame has seen yet still gets its Began frame.
		internal static void Release()
		{
			if (touchCount == 0) return;
			if (touchList[0].phase == TouchPhase.Began) releaseAfterFrame = true;
			else touchList[0] = new Touch { position = touchList[0].position, phase = TouchPhase.Ended };
		}

		internal static void Key(KeyCode key) => keysDown.Add(key);

		internal static void Advance()
		{
			keysDown.Clear();
			if (touchCount == 0) return;
			if (touchList[0].phase == TouchPhase.Ended) touchList.Clear();
			else touchList[0] = new Touch { position = touchList[0].position, phase = releaseAfterFrame ? TouchPhase.Ended : TouchPhase.Stationary };
			releaseAfterFrame = false;
		}

		internal static void Reset()
		{
			touchList.Clear();
			keysDown.Clear();
			releaseAfterFrame = false;
			mousePosition = Vector3.zero;
			deviceOrientation = DeviceOrientation.LandscapeLeft;
		}
	}
}
