// A plain stand-in for Unity's player loop: the live objects, one frame (Start, Update, coroutines, then the
// destroys and the scene load asked for during it) and scene loads by build index.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	internal static class World
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		internal static int frame, pendingLevel = -1;

		internal static void Report(Exception e) => Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

		static IEnumerable<MonoBehaviour> Scripts() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

		// Awake, OnEnable and OnDisable for the object and its children, as their active state now says.
		internal static void Refresh(GameObject o)
		{
			foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().ToList()) m.Sync();
			foreach (Transform child in o.transform.children.ToList()) Refresh(child.gameObject);
		}

		internal static void Frame()
		{
			frame++;
			// A fixed step scaled by timeScale, unlike Unity, whose deltaTime measures the real
			// time the last frame took.
			Time.deltaTime = Time.step * Time.timeScale;
			foreach (MonoBehaviour m in Scripts())
				if (!m.started && !m.destroyed && m.enableSent) { m.started = true; m.Send("Start"); }
			foreach (MonoBehaviour m in Scripts())
				if (m.started && !m.destroyed && m.enableSent) m.Send("Update");
			foreach (MonoBehaviour m in Scripts())
				foreach (Coroutine c in m.coroutines.ToList())
					if (c.frame < frame && m.coroutines.Contains(c) && !m.Step(c)) m.coroutines.Remove(c);
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
			}
			Time.time += Time.deltaTime;
			Input.Advance();
		}

		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.destroyed) return;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in g.components.ToList()) DestroyNow(c);
				g.transform.parent?.children.Remove(g.transform);
				objects.Remove(g);
			}
			else if (o is MonoBehaviour m)
			{
				if (m.enableSent) { m.enableSent = false; m.Send("OnDisable"); }
				if (m.awoken) m.Send("OnDestroy");
				m.coroutines.Clear();
			}
			if (o is Component comp) comp.gameObject.components.Remove(comp);
			if (o is Camera cam) cameras.Remove(cam);
			o.destroyed = true;
		}

		internal static void LoadScene(int index)
		{
			foreach (GameObject o in objects.ToList())
				if (o.transform.parent == null && !o.keep) DestroyNow(o);
			Application.loadedLevel = index;
			Engine.SceneBuilder?.Invoke(index);
		}
	}
}
