// Stand-in for Unity's LayerMask (UnityEngine): a layer bit mask and the layer names.
namespace UnityEngine
{
	public struct LayerMask
	{
		int m_Mask;

		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

		public static implicit operator LayerMask(int mask)
		{
			LayerMask m = new LayerMask();
			m.m_Mask = mask;
			return m;
		}

		public static string LayerToName(int layer)
		{
			return layer >= 0 && layer < names.Length ? names[layer] : "";
		}

		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName))
			{
				return -1;
			}
			return System.Array.IndexOf(names, layerName);
		}
	}
}
