// Stand-in for Unity's Rigidbody (UnityEngine): a body moved by its velocity (and gravity) each physics step.
using System;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Impulse = 1,
		VelocityChange = 2,
		Acceleration = 5
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezePosition = 14,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public bool detectCollisions { get; set; } = true;
		public RigidbodyConstraints constraints { get; set; }

		public bool freezeRotation
		{
			get { return (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation; }
			set { constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation; }
		}

		public void MovePosition(Vector3 position)
		{
			transform.position = position;
		}

		public void AddForce(Vector3 force)
		{
			AddForce(force, ForceMode.Force);
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic)
			{
				return;
			}
			float m = Math.Max(mass, 1E-07f);
			switch (mode)
			{
			case ForceMode.Force: velocity += force / m * Time.deltaTime; break;
			case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
			case ForceMode.Impulse: velocity += force / m; break;
			default: velocity += force; break;
			}
		}

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
		{
			Vector3 d = transform.position - explosionPosition;
			float dist = d.magnitude;
			if (explosionRadius > 0f && dist > explosionRadius)
			{
				return;
			}
			float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
			Vector3 dir = dist > 1E-05f ? d / dist : Vector3.up;
			AddForce(dir * explosionForce * falloff, mode);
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
				v += Physics.gravity * dt;
			}
			v *= 1f / (1f + drag * dt);
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
			Vector3 motion = v * dt;
			if (motion == Vector3.zero)
			{
				velocity = v;
				return;
			}
			Bounds box;
			if (detectCollisions && Physics.BodyBox(this, out box))
			{
				Vector3 wanted = motion;
				Physics.MoveBox(null, this, box, ref motion);
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(motion[i]) < Math.Abs(wanted[i]) - 1E-06f)
					{
						v[i] = 0f;
					}
				}
			}
			velocity = v;
			transform.position += motion;
		}
	}
}
