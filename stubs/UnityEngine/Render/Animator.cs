// Stand-in for Unity's Animator (UnityEngine): each bool parameter set true plays the state (clip) of that name while it stays true.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public bool applyRootMotion = true;
		Dictionary<string, bool> bools;
		Dictionary<string, AnimationState> states;
		int owner;

		// Instantiate copies the fields: a copy gets its own tables on first use.
		void Own()
		{
			if (owner == GetInstanceID())
				return;
			owner = GetInstanceID();
			bools = bools == null ? new Dictionary<string, bool>() : new Dictionary<string, bool>(bools);
			states = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, bool> b in bools)
				if (b.Value)
					Enter(b.Key);
		}

		void Enter(string name)
		{
			AnimationState s = new AnimationState { name = name };
			s.wrapMode = Engine.Clip(name).loop ? WrapMode.Loop : WrapMode.ClampForever;
			s.Start();
			states[name] = s;
		}

		public void SetBool(string name, bool value)
		{
			Own();
			if (GetBool(name) == value)
				return;
			bools[name] = value;
			AnimationState s;
			if (value)
				Enter(name);
			else if (states.TryGetValue(name, out s))
			{
				s.enabled = false;
				states.Remove(name);
			}
		}

		public bool GetBool(string name)
		{
			Own();
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}

		// Head look: no effect without a skeleton.
		public void SetLookAtPosition(Vector3 lookAtPosition)
		{
		}

		public void SetLookAtWeight(float weight)
		{
		}

		protected internal override void EngineUpdate()
		{
			Own();
			foreach (AnimationState s in new List<AnimationState>(states.Values))
				if (s.enabled && this != null)
					s.Advance(this, Time.deltaTime * s.speed, applyRootMotion);
		}
	}
}
