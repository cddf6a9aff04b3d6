// Stand-in for Unity's Terrain and TerrainData (UnityEngine): flat ground at the terrain's height that keeps its draw settings.
namespace UnityEngine
{
	public class TerrainData : Object
	{
		public void RefreshPrototypes()
		{
		}
	}

	public class Terrain : Behaviour
	{
		TerrainData data;
		public float basemapDistance = 1000f;
		public float treeDistance = 5000f;
		public float treeBillboardDistance = 50f;
		public float treeCrossFadeLength = 5f;
		public int treeMaximumFullLODCount = 50;
		public float detailObjectDensity = 1f;
		public float detailObjectDistance = 80f;
		public int heightmapMaximumLOD;
		public float heightmapPixelError = 5f;
		public bool castShadows = true;

		public TerrainData terrainData
		{
			get
			{
				if (data == null)
					data = new TerrainData();
				return data;
			}
			set { data = value; }
		}

		// The height of the ground at that point, from the terrain's own height: the stand-in's ground is flat.
		public float SampleHeight(Vector3 worldPosition)
		{
			return 0f;
		}

		/// <summary>
		/// Empty here; Unity's applies pending terrain changes.
		/// </summary>
		public void Flush()
		{
		}
	}
}
