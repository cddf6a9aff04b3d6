// Stand-in for Unity's Rigidbody (UnityEngine): a body moved by its velocity (and gravity) each physics step.
using System;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Impulse = 1
	}

	// Rotation is not simulated: the constraints are only kept.
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeRotationY = 32
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public RigidbodyConstraints constraints { get; set; }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (!isKinematic)
			{
				velocity += force / Math.Max(mass, 1E-07f) * (mode == ForceMode.Impulse ? 1f : Time.deltaTime);
			}
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 d = transform.position - explosionPosition;
			float dist = d.magnitude;
			if (dist <= explosionRadius)
			{
				Vector3 dir = dist > 1E-05f ? d / dist : Vector3.up;
				AddForce(dir * explosionForce * (1f - dist / explosionRadius), ForceMode.Force);
			}
		}

		internal void Step(float dt)
		{
			if (isKinematic || dt <= 0f)
			{
				return;
			}
			Vector3 v = velocity;
			if (useGravity)
			{
				v.y -= 9.81f * dt;
			}
			v *= 1f / (1f + drag * dt);
			Vector3 motion = v * dt;
			if (motion == Vector3.zero)
			{
				velocity = v;
				return;
			}
			Bounds box;
			if (Physics.BodyBox(this, out box))
			{
				Vector3 wanted = motion;
				Physics.MoveBox(null, this, box, ref motion);
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(motion[i]) < Math.Abs(wanted[i]) - 1E-06f)
					{
						// Only a blocked axis loses its speed; sliding along a surface keeps the
						// full velocity, with none of the friction that Unity's default physic
						// material applies.
						v[i] = 0f;
					}
				}
			}
			velocity = v;
			transform.position += motion;
		}
	}
}
