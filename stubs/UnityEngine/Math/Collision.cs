// Stand-in for Unity's Collision (UnityEngine): what OnCollisionEnter/Exit receive.
namespace UnityEngine
{
	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
	}
}
