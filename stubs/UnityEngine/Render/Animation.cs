// Stand-in for Unity's legacy Animation, AnimationState and WrapMode (UnityEngine): clips play by name for their registered length, sending their events and root motion.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		ClampForever = 8
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public float time;
		public bool enabled;
		public WrapMode wrapMode;
		int plays;
		bool fresh;

		internal void Start()
		{
			enabled = true;
			time = 0f;
			fresh = true;
			plays++;
		}

		// Moves the clip on by delta seconds of its own time: events between the old and new time, root motion, the end.
		internal void Advance(Component owner, float delta, bool rootMotion)
		{
			if (delta <= 0f)
				return;
			Engine.ClipInfo info = Engine.Clip(name);
			float len = info.length;
			bool loop = (wrapMode == WrapMode.Loop || wrapMode == WrapMode.Default && info.loop) && len > 0f;
			float from = time;
			float to = loop ? time + delta : Mathf.Min(time + delta, len);
			if (rootMotion && info.rootMotion.HasValue && to > from)
				Move(owner, info.rootMotion.Value * (to - from));
			int play = plays;
			while (loop && to > len)
			{
				if (!Fire(owner, info, from, len, play))
					return;
				from = 0f;
				to -= len;
				fresh = true;
			}
			time = to;
			if (!Fire(owner, info, from, to, play))
				return;
			if (!loop && to >= len && wrapMode != WrapMode.ClampForever)
			{
				enabled = false;
				time = 0f;
			}
		}

		bool Fire(Component owner, Engine.ClipInfo info, float from, float to, int play)
		{
			bool first = fresh;
			fresh = false;
			foreach (Engine.ClipEvent e in info.events.ToArray())
			{
				if ((e.time > from || first && e.time == from) && e.time <= to)
				{
					if (owner == null || !enabled || plays != play)
						return false;
					Engine.SendMessage(owner.gameObject, e.function, e.arg, true);
				}
			}
			return owner != null && enabled && plays == play;
		}

		static void Move(Component owner, Vector3 localDelta)
		{
			Vector3 d = owner.transform.rotation * localDelta;
			CharacterController cc = owner.GetComponent<CharacterController>();
			if (cc != null)
				cc.Move(d);
			else
				owner.transform.position += d;
		}
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> table;
		int owner;

		// Instantiate copies the fields: a copy gets its own states (same settings, stopped) on first use.
		Dictionary<string, AnimationState> states
		{
			get
			{
				if (owner != GetInstanceID())
				{
					Dictionary<string, AnimationState> old = table;
					owner = GetInstanceID();
					table = new Dictionary<string, AnimationState>();
					if (old != null)
						foreach (AnimationState s in old.Values)
							table[s.name] = new AnimationState { name = s.name, speed = s.speed, wrapMode = s.wrapMode };
				}
				return table;
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// Any name gets a new state here, unlike Unity, where the indexer gives null for a
				// name with no clip.
				if (!states.TryGetValue(name, out s))
					states[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		/// <summary>
		/// Because every name has a state, this always returns true, unlike Unity, which returns
		/// false when there is no clip of that name.
		/// </summary>
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			foreach (AnimationState other in states.Values)
				if (other != s)
					other.enabled = false;
			if (!s.enabled)
				s.Start();
			return true;
		}

		/// <summary>
		/// The clip starts at once with no blending and fadeLength is ignored, unlike Unity, which
		/// fades the weights over fadeLength seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength = 0.3f)
		{
			Play(animation);
		}

		public bool IsPlaying(string name)
		{
			AnimationState s;
			return states.TryGetValue(name, out s) && s.enabled;
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		protected internal override void EngineUpdate()
		{
			foreach (AnimationState s in new List<AnimationState>(states.Values))
				if (s.enabled && this != null)
					s.Advance(this, Time.deltaTime * s.speed, true);
		}
	}
}
