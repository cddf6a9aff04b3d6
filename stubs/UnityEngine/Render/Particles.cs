// Stand-in for Unity's particle components (UnityEngine): they keep their settings; no particle is made.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float maxEmission = 50f;
	}
}
