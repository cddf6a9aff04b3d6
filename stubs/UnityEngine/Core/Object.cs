// Stand-in for Unity's Object (UnityEngine): identity, "destroyed equals null", destroy, instantiate and find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags
	{
		HideInHierarchy = 1
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class Object
	{
		static int lastId;
		static readonly MethodInfo shallowCopy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		int id = ++lastId;
		string objectName = "";
		internal bool destroyed;

		public string name
		{
			get
			{
				Component c = this as Component;
				return (object)c != null && (object)c.go != null ? c.go.name : objectName;
			}
			set
			{
				Component c = this as Component;
				if ((object)c != null && (object)c.go != null)
					c.go.name = value;
				else
					objectName = value;
			}
		}

		public HideFlags hideFlags { get; set; }

		public int GetInstanceID()
		{
			return id;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed;
			bool bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static void Destroy(Object o)
		{
			if (o)
				Engine.destroyQueue.Add(o);
		}

		public static void DestroyImmediate(Object o)
		{
			Engine.DestroyNow(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).go : o as GameObject;
			if (go != null)
				go.keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Engine.Found(type))
				return o;
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>(Engine.Found(type));
			Object[] a = typeof(Object).IsAssignableFrom(type) ? (Object[])Array.CreateInstance(type, found.Count) : new Object[found.Count];
			found.CopyTo(a);
			return a;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return (T[])FindObjectsOfType(typeof(T));
		}

		// A copy of the whole GameObject tree. A script copy is made new and gets the serialized fields
		// (public or [SerializeField]) like Unity, references inside the tree pointing to the copies; a built-in
		// stand-in component is copied field by field.
		public static Object Instantiate(Object o, Vector3 position, Quaternion rotation)
		{
			if (!o)
				throw new ArgumentException("The Object you want to instantiate is null.");
			Component comp = o as Component;
			GameObject src = comp != null ? comp.go : o as GameObject;
			if (src == null)
			{
				// An Object that is neither a GameObject nor a component is cloned shallowly here,
				// so arrays and other reference fields stay shared with the source, whereas
				// Unity's copy gets its own serialized values.
				Object copy = (Object)o.MemberwiseClone();
				copy.id = ++lastId;
				copy.objectName = o.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> scripts = new List<Component>();
			GameObject root = CopyTree(src, null, map, scripts);
			root.name = src.name + "(Clone)";
			// A copy of a prefab is made active here even when the prefab's root was inactive,
			// whereas Unity's instance keeps the prefab's active state.
			if (src.prefab)
				root.self = true;
			root.tr.localPosition = position;
			root.tr.localRotation = rotation;
			foreach (Component c in scripts)
				for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (Serialized(f))
						{
							object v = CopyValue(f.GetValue(c), map, 0);
							if (v != Skip)
								f.SetValue(map[c], v);
						}
			if (Engine.building)
				foreach (Object copy in map.Values)
					if (copy is Component)
						Engine.pendingAwake.Add((Component)copy);
			if (!Engine.building && root.activeInHierarchy)
				Engine.Activate(root);
			return comp != null ? map[comp] : root;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> scripts)
		{
			GameObject g = new GameObject(src.name);
			g.tag = src.tag;
			g.layer = src.layer;
			g.self = src.self;
			g.hideFlags = src.hideFlags;
			map[src] = g;
			map[src.tr] = g.tr;
			g.tr.localPosition = src.tr.localPosition;
			g.tr.localRotation = src.tr.localRotation;
			g.tr.localScale = src.tr.localScale;
			if (parent != null)
			{
				g.tr.par = parent;
				parent.children.Add(g.tr);
			}
			foreach (Component c in src.components)
			{
				if (c is Transform)
					continue;
				Component k;
				if (c.GetType().Assembly == typeof(Object).Assembly)
				{
					k = (Component)c.MemberwiseClone();
					k.id = ++lastId;
					k.destroyed = k.awoken = k.started = k.live = false;
				}
				else
				{
					k = (Component)Activator.CreateInstance(c.GetType(), true);
					if (k is Behaviour)
						((Behaviour)k).on = ((Behaviour)c).on;
					scripts.Add(c);
				}
				k.go = g;
				g.components.Add(k);
				if (k is MonoBehaviour)
					Engine.scripts.Add((MonoBehaviour)k);
				map[c] = k;
			}
			foreach (Transform child in src.tr.children)
				CopyTree(child.go, g.tr, map, scripts);
			return g;
		}

		static readonly object Skip = new object();

		static bool Serialized(FieldInfo f)
		{
			return !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
		}

		// Unity copies serialized arrays, lists and [Serializable] classes; Objects of the tree become the copies;
		// what Unity does not serialize (dictionaries, delegates...) keeps the new instance's value (Skip).
		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsValueType)
				return v;
			Object o = v as Object;
			if ((object)o != null)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : v;
			}
			Type t = v.GetType();
			IList list = v as IList;
			if ((t.IsArray && t.GetArrayRank() == 1) || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
			{
				IList copy = t.IsArray ? (IList)((Array)v).Clone() : (IList)Activator.CreateInstance(t, list);
				for (int i = 0; i < copy.Count; i++)
				{
					object e = CopyValue(list[i], map, depth + 1);
					if (e != Skip)
						copy[i] = e;
				}
				return copy;
			}
			// A reference-type value from this assembly that is not an Object is shared with the
			// source here rather than copied, unlike Unity's serialized copy.
			if (t.Assembly == typeof(Object).Assembly)
				return v;
			if (depth < 4 && (t.Attributes & TypeAttributes.Serializable) != 0 && (t.Namespace == null || !t.Namespace.StartsWith("System")))
			{
				object copy = shallowCopy.Invoke(v, null);
				for (; t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (Serialized(f))
						{
							object e = CopyValue(f.GetValue(v), map, depth + 1);
							if (e != Skip)
								f.SetValue(copy, e);
						}
				return copy;
			}
			return Skip;
		}
	}
}
