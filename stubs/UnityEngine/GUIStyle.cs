// Engine stand-in: GUI styles and skins, holding only the settings the scripts change.
namespace UnityEngine
{
	[System.Serializable]
	public class GUIStyle
	{
		public int fontSize;
		public Vector2 contentOffset;
		public RectOffset overflow = new RectOffset();
	}

	public class GUISkin
	{
		public GUIStyle box = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public GUIStyle window = new GUIStyle();
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
	}
}
