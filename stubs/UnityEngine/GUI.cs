// Engine stand-in: immediate-mode GUI controls, recorded in Host.Drawn instead of rendered.
namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin { get; set; } = new GUISkin();

		public static void Label(Rect position, string text, GUIStyle style)
		{
			GUI.Draw("label", position, text, style);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			GUI.Draw("button", position, text, style);
			return Host.TakePress(text);
		}

		public static void DragWindow()
		{
		}

		// The recorded rect is where the style draws: moved by contentOffset, grown by overflow.
		internal static void Draw(string kind, Rect r, string text, GUIStyle style)
		{
			if (style != null)
			{
				RectOffset o = style.overflow;
				r = new Rect(r.x + style.contentOffset.x - o.left, r.y + style.contentOffset.y - o.top, r.width + o.left + o.right, r.height + o.top + o.bottom);
			}
			Host.Record(kind, r, text, Color.white);
		}
	}
}
