// A plain stand-in for Unity's rendering, text, particle and audio components and assets: Renderer,
// MeshRenderer, MeshFilter, Mesh, Material, Shader, Texture, TextMesh, GUIText, GUITexture, ParticleEmitter and
// AudioSource keep their state; nothing is drawn or heard.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum FilterMode { Point, Bilinear, Trilinear }

	public class Texture : Object
	{
		public FilterMode filterMode = FilterMode.Bilinear;
		public int anisoLevel = 1;
		internal Texture() { }
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always gives a new shader with the name asked for, unlike Unity, which gives null for a
		/// name it cannot find.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset = new Vector2(0, 0), mainTextureScale = new Vector2(1, 1);
		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}
	}

	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0];
		public Vector3[] vertices { get => (Vector3[])verts.Clone(); set => verts = (Vector3[])value.Clone(); }
		/// <summary>
		/// uv, triangles and normals hand back the stored arrays themselves, unlike Unity, whose
		/// Mesh gives copies.
		/// </summary>
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int[] triangles { get; set; } = new int[0];
		public Vector3[] normals { get; set; } = new Vector3[0];

		public void RecalculateNormals()
		{
			var n = new Vector3[verts.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
				Vector3 f = Vector3.Cross(verts[b] - verts[a], verts[c] - verts[a]);
				n[a] += f; n[b] += f; n[c] += f;
			}
			normals = n.Select(v => v.normalized).ToArray();
		}

		internal bool Bounds(out Vector3 min, out Vector3 max)
		{
			min = max = Vector3.zero;
			if (verts.Length == 0) return false;
			min = max = verts[0];
			foreach (Vector3 v in verts)
			{
				min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
				max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
			}
			return true;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		[NonSerialized] Material instance;

		// Like Unity, the first use of material gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (sharedMaterial != null && (object)instance != sharedMaterial) sharedMaterial = instance = new Material(sharedMaterial);
				return sharedMaterial;
			}
			set => sharedMaterial = instance = value;
		}

		// Seen when an enabled camera's view holds the renderer's position or a corner of its mesh.
		public bool isVisible
		{
			get
			{
				if (!enabled || !gameObject.activeInHierarchy) return false;
				Mesh m = gameObject.GetComponent<MeshFilter>()?.mesh;
				var points = new[] { transform.position }.ToList();
				if (m != null && m.Bounds(out Vector3 a, out Vector3 b))
					for (int i = 0; i < 8; i++)
						points.Add(transform.TransformPoint(new Vector3((i & 1) == 0 ? a.x : b.x, (i & 2) == 0 ? a.y : b.y, (i & 4) == 0 ? a.z : b.z)));
				return World.cameras.Any(c => points.Any(c.Sees));
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIElement : Behaviour
	{
		/// <summary>
		/// Always false, unlike Unity, which tests the position against the element's area on
		/// screen.
		/// </summary>
		public bool HitTest(Vector3 screenPosition) => false;
	}

	public class GUIText : GUIElement
	{
		public string text = "";
	}

	public class GUITexture : GUIElement { }

	public class ParticleEmitter : Component
	{
		public void Emit() { }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f, pitch = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, unlike Unity, where it goes false when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}
}
