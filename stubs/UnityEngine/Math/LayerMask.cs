// Stand-in for Unity's LayerMask (UnityEngine): a layer bit mask.
namespace UnityEngine
{
	public struct LayerMask
	{
		int m_Mask;

		public int value { get { return m_Mask; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

		public static implicit operator LayerMask(int mask)
		{
			LayerMask m = new LayerMask();
			m.m_Mask = mask;
			return m;
		}
	}
}
