// Engine stand-in: cameras, textures, materials and meshes, with no rendering behind them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		internal static readonly List<Camera> cameras = new List<Camera>();
		private float aspectSet = -1f;
		/// <summary>
		/// New cameras start orthographic here, unlike Unity, where they start in perspective; the
		/// point conversions below always use orthographic maths, whatever this field holds.
		/// </summary>
		public bool orthographic = true;
		public float orthographicSize = 5f;

		public Camera()
		{
			Camera.cameras.Add(this);
		}

		public static Camera main
		{
			get { return Camera.cameras.Find(c => c && c.isActiveAndEnabled && c.tag == "MainCamera"); }
		}

		public static Camera[] allCameras
		{
			get { return Camera.cameras.FindAll(c => c && c.isActiveAndEnabled).ToArray(); }
		}

		public float aspect
		{
			get { return this.aspectSet > 0f ? this.aspectSet : Screen.width / (float)Screen.height; }
			set { this.aspectSet = value; }
		}

		public void ResetAspect()
		{
			this.aspectSet = -1f;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = this.transform.InverseTransformPoint(position);
			return new Vector3(p.x / (this.orthographicSize * this.aspect) * 0.5f + 0.5f, p.y / this.orthographicSize * 0.5f + 0.5f, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = this.WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return this.transform.TransformPoint(new Vector3((position.x / Screen.width - 0.5f) * 2f * this.orthographicSize * this.aspect, (position.y / Screen.height - 0.5f) * 2f * this.orthographicSize, position.z));
		}
	}

	public enum TextureFormat
	{
		ARGB32,
		RGBA32,
		RGB24
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		private Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			this.pixels = new Color[width * height];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
		}

		public void SetPixel(int x, int y, Color color)
		{
			this.pixels[y * this.width + x] = color;
		}

		public Color GetPixel(int x, int y)
		{
			return this.pixels[y * this.width + x];
		}

		public void Apply()
		{
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();

		public Mesh sharedMesh
		{
			get { return this.mesh; }
			set { this.mesh = value; }
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// Unlike Unity, where reading material hands the renderer its own copy of the material,
		/// this is a plain field, so renderers given the same Material share it.
		/// </summary>
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		public bool convex;
	}
}
