// Stand-in for Unity's TextMesh (UnityEngine): 3D text that keeps its text, size and colour for the player to print.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = "";
		public float characterSize = 1f;
		public Color color = Color.white;
	}
}
