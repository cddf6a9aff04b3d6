// Stand-in for Unity's Resources (UnityEngine): what the host registered under a path, else a blank placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, List<Object>> registered = new Dictionary<string, List<Object>>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static Object Load(string path, Type type)
		{
			List<Object> list;
			if (registered.TryGetValue(path, out list))
				foreach (Object o in list)
					if (type.IsInstanceOfType(o))
						return o;
			// A path with nothing registered gives a new placeholder here, where Unity returns
			// null.
			return Placeholder(path, type);
		}

		public static Object[] LoadAll(string path)
		{
			return LoadAll(path, typeof(Object));
		}

		public static Object[] LoadAll(string path, Type type)
		{
			List<Object> found = new List<Object>();
			foreach (KeyValuePair<string, List<Object>> p in registered)
				if (p.Key == path || p.Key.StartsWith(path + "/"))
					found.AddRange(p.Value.FindAll(o => type.IsInstanceOfType(o)));
			// An empty result still yields one placeholder here, where Unity returns an empty
			// array.
			if (found.Count == 0)
				found.Add(Placeholder(path, type));
			Type element = type == typeof(Object) ? found[0].GetType() : type;
			Object[] a = (Object[])Array.CreateInstance(found.TrueForAll(o => element.IsInstanceOfType(o)) ? element : typeof(Object), found.Count);
			found.CopyTo(a);
			return a;
		}

		public static void UnloadUnusedAssets()
		{
		}

		// A blank of the asked type (untyped: guessed from the folder), kept under its path for the next load.
		static Object Placeholder(string path, Type type)
		{
			if (type == typeof(Object))
				type = path.StartsWith("Sounds") ? typeof(AudioClip) : path.StartsWith("Textures") ? typeof(Texture2D) : typeof(GameObject);
			Object o;
			if (type == typeof(GameObject))
				o = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			else if (type.IsAssignableFrom(typeof(Texture2D)))
				o = new Texture2D(2, 2);
			else if (!type.IsAbstract)
				o = (Object)Activator.CreateInstance(type, true);
			else
				return null;
			o.name = path.Substring(path.LastIndexOf('/') + 1);
			Engine.RegisterResource(path, o);
			return o;
		}
	}
}
