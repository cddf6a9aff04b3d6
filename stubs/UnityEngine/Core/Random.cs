// Stand-in for Unity's Random (UnityEngine): a seeded generator, so that runs repeat.
namespace UnityEngine
{
	public static class Random
	{
		/// <summary>
		/// The fixed seed makes every run repeat the same numbers, while Unity's seed differs per
		/// launch.
		/// </summary>
		static readonly System.Random rng = new System.Random(12345);

		public static float value { get { return (float)rng.NextDouble(); } }

		public static int Range(int min, int max)
		{
			return max > min ? rng.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			return min + value * (max - min);
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f)
						return v;
				}
			}
		}

		public static Vector2 insideUnitCircle
		{
			get
			{
				while (true)
				{
					Vector2 v = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f)
						return v;
				}
			}
		}
	}
}
