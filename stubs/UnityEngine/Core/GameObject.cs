// Stand-in for Unity's GameObject (UnityEngine): active state, tag, components, messages and Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly Transform tr;
		internal bool self = true, prefab, keep;
		string tagName = "Untagged";

		/// <summary>
		/// Any int is kept as the layer here, while Unity accepts only layers 0 to 31 and logs an
		/// error for others.
		/// </summary>
		public int layer { get; set; }

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.objects.Add(this);
			tr = new Transform();
			Engine.Attach(this, tr);
			foreach (Type t in components)
				AddComponent(t);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag in this stub, while Unity throws when the tag is not
		/// defined in its tag list.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && !prefab && ((object)tr.par == null || tr.par.go.activeInHierarchy); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive(bool value)
		{
			if (self == value)
				return;
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy)
			{
				if (was)
					Engine.Deactivate(this);
				else
					Engine.Activate(this);
			}
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform))
				return tr;
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type needed in r.types)
					if (GetComponent(needed) == null)
						AddComponent(needed);
			Component c = (Component)Activator.CreateInstance(type, true);
			Engine.Attach(this, c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>()
		{
			return Cast<T>(Collect(typeof(T), new List<Component>(), false, false));
		}

		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy)
				return null;
			Component c = GetComponent(type);
			if (c != null)
				return c;
			foreach (Transform child in tr.children)
				if ((c = child.go.GetComponentInChildren(type)) != null)
					return c;
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T));
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			return Typed(type, Collect(type, new List<Component>(), true, includeInactive));
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Cast<T>(Collect(typeof(T), new List<Component>(), true, includeInactive));
		}

		List<Component> Collect(Type type, List<Component> found, bool children, bool includeInactive)
		{
			if (children && !includeInactive && !activeInHierarchy)
				return found;
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					found.Add(c);
			if (children)
				foreach (Transform child in tr.children)
					child.go.Collect(type, found, true, includeInactive);
			return found;
		}

		// The array's runtime element type is the asked type, so that callers may cast it (`as Light[]`).
		static Component[] Typed(Type type, List<Component> found)
		{
			Component[] a = (Component[])Array.CreateInstance(typeof(Component).IsAssignableFrom(type) ? type : typeof(Component), found.Count);
			found.CopyTo(a);
			return a;
		}

		static T[] Cast<T>(List<Component> found)
		{
			T[] a = new T[found.Count];
			for (int i = 0; i < a.Length; i++)
				a[i] = (T)(object)found[i];
			return a;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Engine.SendMessage(this, methodName, value, true) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		// Active objects only; "a/b" matches an object b whose parent is a; a leading "/" anchors at a root.
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			bool rooted = parts[0].Length == 0;
			List<string> path = new List<string>(parts);
			path.RemoveAll(p => p.Length == 0);
			if (path.Count == 0)
				return null;
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || go.name != path[path.Count - 1] || !go.activeInHierarchy)
					continue;
				Transform t = go.tr;
				int i = path.Count - 2;
				for (; i >= 0 && (object)t.par != null && t.par.go.name == path[i]; i--)
					t = t.par;
				if (i < 0 && (!rooted || (object)t.par == null))
					return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return Engine.objects.FindAll(go => !go.destroyed && go.tagName == tag && go.activeInHierarchy).ToArray();
		}
	}
}
