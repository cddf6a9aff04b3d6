// Stand-in for Unity's Physics (UnityEngine): ray and line queries, moves and contacts against colliders' world boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		const int DefaultRaycastLayers = -5;

		const float Skin = 1E-04f;

		static Dictionary<(Collider, Collider), int> contacts = new Dictionary<(Collider, Collider), int>();
		static HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			List<RaycastHit> hits = Cast(ray, maxDistance, layerMask);
			hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
			return hits.Count > 0;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast(new Ray(origin, direction), maxDistance, layerMask).ToArray();
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
		{
			Vector3 d = end - start;
			return Raycast(new Ray(start, d), out hitInfo, d.magnitude, layerMask);
		}

		static bool InMask(Collider c, int layerMask)
		{
			return ((1 << c.gameObject.layer) & layerMask) != 0;
		}

		static List<RaycastHit> Cast(Ray ray, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Engine.Live<Collider>())
			{
				RaycastHit hit = new RaycastHit();
				if (c.Usable && InMask(c, layerMask) && HitCollider(c, ray, maxDistance, ref hit))
				{
					hits.Add(hit);
				}
			}
			// Unity's RaycastAll returns hits in no set order; this stub sorts them nearest first,
			// and Raycast relies on that to take the closest hit.
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		// A ray that starts inside a collider's box does not hit it.
		static bool HitCollider(Collider c, Ray ray, float maxDistance, ref RaycastHit hit)
		{
			// Only the collider's world-aligned bounds box is tested, so a rotated or round
			// collider is hit where its box is, unlike Unity, which tests the collider's own
			// shape.
			Bounds b = c.bounds;
			float d;
			if (b.Contains(ray.origin) || !b.IntersectRay(ray, out d) || d > maxDistance)
			{
				return false;
			}
			hit.point = ray.GetPoint(d);
			hit.distance = d;
			hit.collider = c;
			return true;
		}

		static bool IsMover(Collider c)
		{
			return c is CharacterController || c.attachedRigidbody != null;
		}

		internal static bool BodyBox(Rigidbody body, out Bounds box)
		{
			box = new Bounds();
			bool any = false;
			foreach (Collider c in Engine.Live<Collider>())
			{
				if (c.Usable && !c.isTrigger && c.attachedRigidbody == body)
				{
					if (any)
					{
						box.Encapsulate(c.bounds);
					}
					else
					{
						box = c.bounds;
						any = true;
					}
				}
			}
			return any;
		}

		static Collider BodyCollider(Rigidbody body)
		{
			foreach (Collider c in Engine.Live<Collider>())
			{
				if (c.Usable && c.attachedRigidbody == body)
				{
					return c;
				}
			}
			return null;
		}

		static bool Overlap(Bounds a, Bounds b, int skipAxis)
		{
			for (int i = 0; i < 3; i++)
			{
				if (i != skipAxis && (a.min[i] >= b.max[i] - Skin || a.max[i] <= b.min[i] + Skin))
				{
					return false;
				}
			}
			return true;
		}

		// Moves a box along x, then z, then y, stopping each axis at the first solid box in the way. The lowest top of the
		// static solid colliders also acts as an endless ground plane; a box already below it does not sink further.
		internal static CollisionFlags MoveBox(Collider self, Rigidbody body, Bounds box, ref Vector3 motion)
		{
			List<Collider> solids = new List<Collider>();
			List<Bounds> boxes = new List<Bounds>();
			Collider ground = null;
			float groundY = float.PositiveInfinity;
			foreach (Collider c in Engine.Live<Collider>())
			{
				if (!c.Usable || c.isTrigger || c == self)
				{
					continue;
				}
				Rigidbody rb = c.attachedRigidbody;
				if (body != null && rb == body)
				{
					continue;
				}
				if (self != null && c.transform.IsChildOf(self.transform))
				{
					continue;
				}
				Bounds b = c.bounds;
				solids.Add(c);
				boxes.Add(b);
				if (!(c is CharacterController) && rb == null && b.max.y < groundY)
				{
					groundY = b.max.y;
					ground = c;
				}
			}
			CollisionFlags flags = CollisionFlags.None;
			List<Collider> hits = new List<Collider>();
			int[] order = { 0, 2, 1 };
			foreach (int axis in order)
			{
				float want = motion[axis];
				if (want == 0f)
				{
					continue;
				}
				float d = want;
				Collider hit = null;
				for (int i = 0; i < solids.Count; i++)
				{
					Bounds b = boxes[i];
					if (!Overlap(box, b, axis))
					{
						continue;
					}
					if (d > 0f && b.min[axis] >= box.max[axis] - Skin && b.min[axis] < box.max[axis] + d)
					{
						d = Math.Max(0f, b.min[axis] - box.max[axis]);
						hit = solids[i];
					}
					else if (d < 0f && b.max[axis] <= box.min[axis] + Skin && b.max[axis] > box.min[axis] + d)
					{
						d = Math.Min(0f, b.max[axis] - box.min[axis]);
						hit = solids[i];
					}
				}
				if (axis == 1 && d < 0f && ground != null && box.min.y + d < groundY)
				{
					d = Math.Min(0f, groundY - box.min.y);
					hit = ground;
				}
				if (hit != null)
				{
					flags |= axis != 1 ? CollisionFlags.Sides : want < 0f ? CollisionFlags.Below : CollisionFlags.Above;
					if (!hits.Contains(hit))
					{
						hits.Add(hit);
					}
				}
				motion[axis] = d;
				Vector3 step = Vector3.zero;
				step[axis] = d;
				box.center += step;
			}
			Collider mover = self != null ? self : BodyCollider(body);
			if (mover != null)
			{
				foreach (Collider other in hits)
				{
					pendingTouches.Add((mover, other));
				}
			}
			return flags;
		}

		static readonly List<(Collider, Collider)> pendingTouches = new List<(Collider, Collider)>();

		// Sends the OnCollisionEnter of the contacts found by the last moves (called once the mover has been moved).
		internal static void SendTouches()
		{
			if (pendingTouches.Count == 0)
			{
				return;
			}
			List<(Collider, Collider)> touches = new List<(Collider, Collider)>(pendingTouches);
			pendingTouches.Clear();
			foreach ((Collider mover, Collider other) in touches)
			{
				bool known = contacts.ContainsKey((mover, other));
				contacts[(mover, other)] = Time.frameCount;
				if (!known)
				{
					// A contact that is only renewed sends nothing, unlike Unity, which sends
					// OnCollisionStay each physics step while the bodies touch.
					SendCollision("OnCollisionEnter", mover, other);
				}
			}
		}

		// Each side gets a Collision naming the other's collider.
		static void SendCollision(string message, Collider mover, Collider other)
		{
			if (other != null && mover != null)
			{
				Engine.SendMessage(other.gameObject, message, new Collision { collider = mover }, true);
			}
			if (other != null && mover != null)
			{
				Engine.SendMessage(mover.gameObject, message, new Collision { collider = other }, true);
			}
		}

		// One physics step: rigidbodies move, contacts not renewed since the last frame exit, triggers enter and exit.
		internal static void Step()
		{
			foreach (Rigidbody body in new List<Rigidbody>(Engine.Live<Rigidbody>()))
			{
				if (body != null)
				{
					body.Step(Time.deltaTime);
					SendTouches();
				}
			}
			// A Rigidbody carried by its transform into a CharacterController touches it while their boxes meet.
			foreach (Collider c in Engine.Live<Collider>())
			{
				if (c.Usable && !c.isTrigger && c.attachedRigidbody != null && !c.attachedRigidbody.isKinematic)
				{
					foreach (CharacterController cc in Engine.Live<CharacterController>())
					{
						if (cc != c && cc.Usable && cc.bounds.Intersects(c.bounds))
						{
							pendingTouches.Add((cc, c));
						}
					}
				}
			}
			SendTouches();
			List<(Collider, Collider)> lost = new List<(Collider, Collider)>();
			foreach (KeyValuePair<(Collider, Collider), int> pair in contacts)
			{
				if (pair.Value < Time.frameCount - 1)
				{
					lost.Add(pair.Key);
				}
			}
			foreach ((Collider mover, Collider other) in lost)
			{
				contacts.Remove((mover, other));
				if (mover.Usable && other.Usable)
				{
					SendCollision("OnCollisionExit", mover, other);
				}
			}
			StepTriggers();
		}

		static void StepTriggers()
		{
			List<Collider> all = new List<Collider>();
			List<Bounds> boxes = new List<Bounds>();
			List<bool> movers = new List<bool>();
			foreach (Collider c in Engine.Live<Collider>())
			{
				if (c.Usable)
				{
					all.Add(c);
					boxes.Add(c.bounds);
					movers.Add(IsMover(c));
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i];
					Collider b = all[j];
					if (!(movers[i] || movers[j]) || !(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || !boxes[i].Intersects(boxes[j]))
					{
						continue;
					}
					Rigidbody ra = a.attachedRigidbody;
					if (ra != null && ra == b.attachedRigidbody)
					{
						continue;
					}
					bool aIsTrigger = a.isTrigger && movers[j];
					now.Add(aIsTrigger ? (a, b) : (b, a));
				}
			}
			List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
			List<(Collider, Collider)> left = new List<(Collider, Collider)>();
			foreach ((Collider, Collider) pair in now)
			{
				if (!triggers.Contains(pair))
				{
					entered.Add(pair);
				}
			}
			foreach ((Collider trigger, Collider mover) in triggers)
			{
				if (!now.Contains((trigger, mover)) && trigger.Usable && mover.Usable)
				{
					left.Add((trigger, mover));
				}
			}
			triggers = now;
			SendTrigger("OnTriggerEnter", entered);
			SendTrigger("OnTriggerExit", left);
		}

		static void SendTrigger(string message, List<(Collider, Collider)> pairs)
		{
			foreach ((Collider trigger, Collider mover) in pairs)
			{
				if (trigger != null && mover != null)
				{
					Engine.SendMessage(trigger.gameObject, message, mover, true);
				}
				if (trigger != null && mover != null)
				{
					Engine.SendMessage(mover.gameObject, message, trigger, true);
				}
			}
		}
	}
}
