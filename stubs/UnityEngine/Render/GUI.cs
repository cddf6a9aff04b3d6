// Stand-in for Unity's immediate-mode GUI, Event and Gizmos (UnityEngine): nothing is drawn; the texts of the last OnGUI pass go to Engine.GuiTexts.
namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill = 0,
		ScaleAndCrop = 1,
		ScaleToFit = 2
	}

	public enum EventType
	{
		KeyDown = 4,
		Repaint = 7
	}

	// The core sets current to a Repaint event before OnGUI; pad buttons are never key events.
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true, float imageAspect = 0f)
		{
		}

		public static void Label(Rect position, string text, GUIStyle style = null)
		{
			Record(text);
		}

		// Nothing is clicked this way: the pad drives the menus.
		public static bool Button(Rect position, string text, GUIStyle style = null)
		{
			Record(text);
			return false;
		}

		static void Record(string text)
		{
			if (!string.IsNullOrEmpty(text))
				Engine.GuiTexts.Add(text);
		}
	}

	public static class Gizmos
	{
		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}
}
