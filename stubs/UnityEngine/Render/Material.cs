// Stand-in for Unity's Material, Shader and textures (UnityEngine): materials keep the values set and answer with them; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat
	{
		ARGB32 = 5
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		public static int globalMaximumLOD = int.MaxValue;

		public static Shader Find(string name)
		{
			Shader s;
			if (!shaders.TryGetValue(name, out s))
				shaders[name] = s = new Shader { name = name };
			// Any name gives a shader, created on first request and reused afterwards, unlike
			// Unity, which returns null when no shader of that name exists.
			return s;
		}

		// Read by no shader here.
		public static void SetGlobalColor(string propertyName, Color color)
		{
		}

		public static void SetGlobalVector(string propertyName, Vector4 vec)
		{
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
	}

	// Nothing is drawn: the pixels are not kept.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
		}

		public void SetPixel(int x, int y, Color color)
		{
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
			// This is always true, unlike Unity, which reports false until enough of the movie has
			// loaded.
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
