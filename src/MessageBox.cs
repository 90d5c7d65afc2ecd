/*
 * While draw is set, each GUI pass projects the object's position plus offset through the UI
 * camera and draws the background there, with the text if drawText is set.
 */
using UnityEngine;

// A box at its offset from the object, Length times pixelLength pixels wide.
public class MessageBox : MonoBehaviour
{
	public bool draw, drawText;
	public Vector3 offset;
	public float pixelLength = 100f;
	public float height = 40f;
	public string text;
	public Texture2D bg;
	private float length = 1f;

	public float Length => this.length;

	public void SetLength(float length)
	{
		this.length = length;
	}

	private void OnGUI()
	{
		if (this.draw)
		{
			Vector3 p = ScreenSafeUI.referenceCam.WorldToScreenPoint(base.transform.position + this.offset);
			// GUI rects count y from the top and WorldToScreenPoint from the bottom, hence the
			// flip; only the height scales by PixelRatio.
			Rect r = new Rect(p.x, Screen.height - p.y, this.length * this.pixelLength, this.height * ScreenSafeUI.PixelRatio);
			Graphics.DrawTexture(r, this.bg, new Rect(0, 0, 1, 1), 0, 0, 0, 0, Color.white, ScreenSafeUI.TextureMaterial);
			if (this.drawText)
			{
				GUI.Label(r, this.text, null);
			}
		}
	}
}
