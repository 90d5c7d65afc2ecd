using UnityEngine;

// A text box drawn at its offset from the object, Length units of pixelLength pixels wide.
public class MessageBox : MonoBehaviour
{
	public bool draw;
	public bool drawText;
	public Vector3 offset;
	public float pixelLength = 100f;
	public float height = 40f;
	public string text;
	public Texture2D bg;
	public GUIStyle textStyle;
	private float length = 1f;

	public float Length
	{
		get
		{
			return this.length;
		}
	}

	public void SetLength(float length)
	{
		this.length = length;
	}

	private void OnGUI()
	{
		if (!this.draw)
		{
			return;
		}
		Vector3 p = ScreenSafeUI.referenceCam.WorldToScreenPoint(base.transform.position + this.offset);
		Rect r = new Rect(p.x, Screen.height - p.y, this.length * this.pixelLength, this.height);
		Graphics.DrawTexture(r, this.bg, new Rect(0, 0, 1, 1), 6, 6, 6, 6, Color.white, ScreenSafeUI.TextureMaterial);
		if (this.drawText)
		{
			GUI.Label(r, this.text, this.textStyle);
		}
	}
}
