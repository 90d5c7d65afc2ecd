// Engine stand-in: Graphics.DrawTexture, recorded in Host.Drawn instead of rendered.
namespace UnityEngine
{
	public static class Graphics
	{
		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Color color, Material mat = null)
		{
			Host.Record("texture", screenRect, texture != null ? texture.name : "", color);
		}
	}
}
