// Stand-in for Unity's Material, Shader and textures (UnityEngine): they keep the values set and answer with them.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB4444 = 2,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		static readonly Dictionary<string, object> globals = new Dictionary<string, object>();
		public static int globalMaximumLOD = int.MaxValue;

		public static Shader Find(string name)
		{
			Shader s;
			if (!shaders.TryGetValue(name, out s))
				shaders[name] = s = new Shader { name = name };
			return s;
		}

		public static void SetGlobalColor(string propertyName, Color color)
		{
			globals[propertyName] = color;
		}

		public static void SetGlobalVector(string propertyName, Vector4 vec)
		{
			globals[propertyName] = vec;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		readonly Dictionary<string, object> props;

		public Material(Shader shader)
		{
			this.shader = shader;
			props = new Dictionary<string, object>();
			props["_Color"] = Color.white;
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			props = new Dictionary<string, object>(source.props);
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public Vector2 mainTextureScale
		{
			get { return Get("scale_MainTex", Vector2.one); }
			set { SetTextureScale("_MainTex", value); }
		}

		T Get<T>(string key, T otherwise)
		{
			object v;
			return props.TryGetValue(key, out v) && v is T ? (T)v : otherwise;
		}

		public void SetColor(string propertyName, Color color)
		{
			props[propertyName] = color;
		}

		public Color GetColor(string propertyName)
		{
			return Get(propertyName, new Color(0f, 0f, 0f, 0f));
		}

		public void SetFloat(string propertyName, float value)
		{
			props[propertyName] = value;
		}

		public float GetFloat(string propertyName)
		{
			return Get(propertyName, 0f);
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			props[propertyName] = texture;
		}

		public Texture GetTexture(string propertyName)
		{
			return Get<Texture>(propertyName, null);
		}

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			props["offset" + propertyName] = offset;
		}

		public Vector2 GetTextureOffset(string propertyName)
		{
			return Get("offset" + propertyName, Vector2.zero);
		}

		public void SetTextureScale(string propertyName, Vector2 scale)
		{
			props["scale" + propertyName] = scale;
		}
	}

	public class Texture : Object
	{
		public int width = 2;
		public int height = 2;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
			: this(width, height)
		{
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height)
				pixels[y * width + x] = color;
		}

		public void Apply()
		{
		}
	}

	// Plays for duration seconds of game time (the player may set it; the film itself is not here).
	public class MovieTexture : Texture
	{
		public float duration = 5f;
		float started = -1f;

		public bool isReadyToPlay
		{
			get { return true; }
		}

		public bool isPlaying
		{
			get { return started >= 0f && Time.time - started < duration; }
		}

		public void Play()
		{
			if (!isPlaying)
				started = Time.time;
		}

		public void Stop()
		{
			started = -1f;
		}
	}
}
