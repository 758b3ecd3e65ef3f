// Stand-in for UnityEngine's rendering types (Renderer family, Material, Shader, textures, meshes, Camera): nothing is
// drawn; they keep the values the scripts set and read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField] Material[] m_Materials = new Material[] { new Material((Shader)null) };
		[SerializeField] int m_SortingOrder;

		public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
		}
		/// <summary>
		/// Unity's material getter makes a copy for this renderer; here it is the shared material
		/// itself, so changes reach every renderer holding that object.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		/// <summary>
		/// The array is copied but its Material objects are not, unlike Unity, where reading
		/// materials gives this renderer its own copies.
		/// </summary>
		public Material[] materials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		[SerializeField] List<Vector3> m_Positions = new List<Vector3>();

		public void SetPosition(int index, Vector3 position)
		{
			while (m_Positions.Count <= index) m_Positions.Add(Vector3.zero);
			// Unity requires the index to be below positionCount; here the list grows with zero
			// points up to the index.
			m_Positions[index] = position;
		}
	}

	public class TrailRenderer : Renderer
	{
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
	}

	public class Shader : Object
	{
		Shader(string name) { m_Name = name; }

		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		// Every shader name resolves to one shared object per name.
		public static Shader Find(string name)
		{
			if (name == null) return null;
			Shader s;
			// Unity returns null for a shader name it does not know; here any name makes a shader.
			if (!s_Shaders.TryGetValue(name, out s) || s == null) s_Shaders[name] = s = new Shader(name);
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; m_Name = shader != null ? shader.name : ""; }
		public Material(Material source)
		{
			shader = source.shader;
			m_Name = source.name;
			renderQueue = source.renderQueue;
			foreach (KeyValuePair<string, object> kv in source.m_Props) m_Props[kv.Key] = kv.Value;
		}
		Material() : this((Shader)null) { }

		internal override Object CloneAsset() { Material m = new Material(this); return m; }

		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		/// <summary>
		/// The shader is never consulted, so _Color and _MainTex always count as present, whereas
		/// in Unity the answer depends on the shader's properties.
		/// </summary>
		public bool HasProperty(string propertyName) { return m_Props.ContainsKey(propertyName) || propertyName == "_Color" || propertyName == "_MainTex"; }

		T Get<T>(string key, T def) { object v; return m_Props.TryGetValue(key, out v) && v is T ? (T)v : def; }
		public void SetFloat(string propertyName, float value) { m_Props[propertyName] = value; }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
		public void SetColor(string propertyName, Color value) { m_Props[propertyName] = value; }
		public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
		public void SetTexture(string propertyName, Texture value) { m_Props[propertyName] = value; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
		public void SetTextureScale(string propertyName, Vector2 value) { m_Props[propertyName + "_ST_scale"] = value; }
		public Vector2 GetTextureScale(string propertyName) { return Get(propertyName + "_ST_scale", Vector2.one); }
		public void SetTextureOffset(string propertyName, Vector2 value) { m_Props[propertyName + "_ST_offset"] = value; }
		public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "_ST_offset", Vector2.zero); }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		byte[] m_Encoded;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
		Texture2D() : this(2, 2) { }


		// The image is not decoded: the bytes are kept as they came.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length == 0) return false;
			// Width and height keep their earlier values, whereas Unity resizes the texture to the
			// decoded image.
			m_Encoded = (byte[])data.Clone();
			return true;
		}
		/// <summary>
		/// Gives back the loaded bytes in whatever format they came, or an empty array, instead of
		/// encoding pixels to PNG as Unity does.
		/// </summary>
		public byte[] EncodeToPNG() { return m_Encoded != null ? (byte[])m_Encoded.Clone() : new byte[0]; }
	}

	public enum RenderTextureFormat
	{
		ARGB32 = 0,
		ARGB4444 = 5,
		ARGB1555 = 6
	}

	public class RenderTexture : Texture
	{
		bool m_Created;

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			// Depth and format are ignored and not kept, unlike Unity.
			this.width = width;
			this.height = height;
		}

		public bool Create() { m_Created = true; return true; }
		public void Release() { m_Created = false; }
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int[] triangles { get; set; } = new int[0];
		/// <summary>
		/// Both do nothing here, unlike Unity, which computes bounds and normals from the vertices.
		/// </summary>
		public void RecalculateBounds() { }
		public void RecalculateNormals() { }
	}

	public class MeshFilter : Component
	{
		[SerializeField] Mesh m_Mesh;

		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
		public Mesh mesh
		{
			// Unity's mesh getter gives this filter its own copy of a shared mesh; here the same
			// Mesh is returned and one is made only when there is none.
			get { if (m_Mesh == null) m_Mesh = new Mesh(); return m_Mesh; }
			set { m_Mesh = value; }
		}
	}

	public class Font : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Camera : Behaviour
	{
		static readonly List<Camera> s_All = new List<Camera>();

		public Camera() { s_All.Add(this); }

		// The first enabled camera tagged "MainCamera" on an active object.
		public static Camera main
		{
			get
			{
				s_All.RemoveAll(c => c.m_Destroyed);
				foreach (Camera c in s_All)
					if (c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		public float orthographicSize { get; set; } = 5f;
		public RenderTexture targetTexture { get; set; }
		public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
		float m_Aspect;
		// Set by a script, it stays until set again; otherwise it follows the pixel size.
		public float aspect { get { return m_Aspect > 0f ? m_Aspect : (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); } set { m_Aspect = value; } }
		/// <summary>
		/// Draws nothing and fills no target texture, unlike Unity.
		/// </summary>
		public void Render() { }

		// Orthographic projection of the camera's view (perspective is treated the same way).
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = transform.InverseTransformPoint(position);
			float halfH = orthographicSize, halfW = orthographicSize * aspect;
			return new Vector3(local.x / (2f * halfW) + 0.5f, local.y / (2f * halfH) + 0.5f, local.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float halfH = orthographicSize, halfW = orthographicSize * aspect;
			return transform.TransformPoint(new Vector3((position.x - 0.5f) * 2f * halfW, (position.y - 0.5f) * 2f * halfH, position.z));
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(pixelWidth > 0 ? position.x / pixelWidth : 0f, pixelHeight > 0 ? position.y / pixelHeight : 0f, position.z));
		}
	}
}
