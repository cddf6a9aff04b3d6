// Stand-in for Unity's NavMesh, NavMeshAgent and paths (UnityEngine): straight lines from start to end.
using System;

namespace UnityEngine
{
	public enum NavMeshPathStatus
	{
		PathComplete = 0,
		PathInvalid = 2
	}

	public sealed class NavMeshPath
	{
		public Vector3[] corners { get; internal set; } = new Vector3[0];
		public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
	}

	public struct NavMeshHit
	{
		public Vector3 position { get; set; }
	}

	// The whole ground is walkable: a point is on the mesh where it stands.
	public static class NavMesh
	{
		/// <summary>
		/// Every point counts as on the mesh, so this always returns true at the source position
		/// and ignores maxDistance and areaMask, unlike Unity, which returns false when no mesh
		/// point lies within maxDistance.
		/// </summary>
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition };
			return true;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed { get; set; } = 3.5f;
		public float stoppingDistance { get; set; }
		public bool pathPending { get { return false; } }
		public bool isOnOffMeshLink { get { return false; } }
		bool hasPath;
		public Vector3 velocity { get; private set; }
		public NavMeshPath path { get; private set; } = new NavMeshPath();

		Vector3 m_Destination;
		bool stopped;

		public bool SetDestination(Vector3 target)
		{
			m_Destination = target;
			path = new NavMeshPath();
			CalculatePath(target, path);
			hasPath = true;
			return true;
		}

		public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
		{
			// The path is one straight segment from the agent to the target, unlike Unity, which
			// routes around obstacles through more corners.
			path.corners = new Vector3[] { transform.position, targetPosition };
			path.status = NavMeshPathStatus.PathComplete;
			return true;
		}

		public void Stop()
		{
			stopped = true;
			velocity = Vector3.zero;
		}

		public void Resume()
		{
			stopped = false;
		}

		protected internal override void EngineUpdate()
		{
			float dt = Time.deltaTime;
			if (!hasPath || stopped || dt <= 0f)
			{
				velocity = Vector3.zero;
				return;
			}
			Vector3 to = m_Destination - transform.position;
			float left = to.magnitude;
			if (left <= stoppingDistance || left < 1E-04f)
			{
				velocity = Vector3.zero;
				return;
			}
			Vector3 move = to / left * Math.Min(speed * dt, left);
			velocity = move / dt;
			transform.position += move;
			Vector3 flat = new Vector3(to.x, 0f, to.z);
			if (flat.sqrMagnitude > 1E-06f)
			{
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(flat), 120f * dt);
			}
		}
	}
}
