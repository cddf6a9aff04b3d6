// Stand-in for Unity's Ray (UnityEngine): an origin and a unit direction.
namespace UnityEngine
{
	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 origin { get; }
		public Vector3 direction { get; }

		public Vector3 GetPoint(float distance)
		{
			return origin + direction * distance;
		}
	}
}
