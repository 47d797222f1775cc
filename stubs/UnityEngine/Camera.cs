// A plain stand-in for Unity's orthographic Camera and the Screen it fills (960x640 unless the host sets it).
using System.Linq;

namespace UnityEngine
{
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f;
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;
		float aspect => (float)pixelWidth / pixelHeight;

		public Camera() { World.cameras.Add(this); }

		public static Camera main => World.cameras.FirstOrDefault(c => c.isActiveAndEnabled && c.tag == "MainCamera");

		public Vector3 ViewportToWorldPoint(Vector3 v) =>
			transform.position + transform.rotation * new Vector3((v.x * 2 - 1) * orthographicSize * aspect, (v.y * 2 - 1) * orthographicSize, v.z);
		public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(new Vector3(p.x / pixelWidth, p.y / pixelHeight, p.z));
		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.rotation * Vector3.forward);

		// The point in the camera's view space: x and y from -1 to 1 across the view, z the depth.
		internal Vector3 ToView(Vector3 world)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			return new Vector3(v.x / (orthographicSize * aspect), v.y / orthographicSize, v.z);
		}
		internal Vector2 WorldToScreenPoint(Vector3 world)
		{
			Vector3 v = ToView(world);
			return new Vector2((v.x + 1) / 2 * pixelWidth, (v.y + 1) / 2 * pixelHeight);
		}
		internal bool Sees(Vector3 world)
		{
			Vector3 v = ToView(world);
			return isActiveAndEnabled && v.x >= -1 && v.x <= 1 && v.y >= -1 && v.y <= 1 && v.z >= nearClipPlane && v.z <= farClipPlane;
		}
	}
}
