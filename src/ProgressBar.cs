using UnityEngine;

// A bar drawn at its offset from the object; Length is its width as a share of the screen's.
public class ProgressBar : MonoBehaviour
{
	public bool draw;
	public Vector3 offset;
	public float pixelLength = 100f;
	public float height = 8f;
	public Texture2D bar;
	private float length = 1f;

	public float Length
	{
		get
		{
			return this.length * this.pixelLength / Screen.width;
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
		Graphics.DrawTexture(new Rect(p.x, Screen.height - p.y, this.length * this.pixelLength, this.height), this.bar, new Rect(0, 0, 1, 1), 0, 0, 0, 0, Color.white, ScreenSafeUI.TextureMaterial);
	}
}
