// Stand-in for Unity's Component and Behaviour (UnityEngine): lookups on the owner, messages, shortcuts, enabled.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started, live;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return (object)go != null ? go.tr : null; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Light light { get { return go.light; } }
		public Camera camera { get { return go.camera; } }
		public AudioSource audio { get { return go.audio; } }
		public Animation animation { get { return go.animation; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }

		// Called once a frame (after the coroutines, before LateUpdate) while active and enabled.
		protected internal virtual void EngineUpdate()
		{
		}

		public T GetComponent<T>()
		{
			return go.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return go.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return go.GetComponentInChildren<T>();
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			return go.GetComponentsInChildren(type, includeInactive);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return go.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			go.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		internal bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (awoken && !destroyed && go.activeInHierarchy)
				{
					if (value)
						Engine.Enable(this);
					else
						Engine.Disable(this);
				}
			}
		}
	}
}
