// Stand-in for Unity's physics step (UnityEngine): rigidbodies, contacts and triggers, once per fixed step.
namespace UnityEngine
{
	public static partial class Engine
	{
		static partial void PhysicsStep()
		{
			Physics.Step();
		}
	}
}
