// Stands in for the EZ GUI library's SpriteText: a text label laid out upper-left, in a font whose glyphs are half as wide as a line is high.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string text = string.Empty;
	public float characterSize = 1f;
	protected float width;
	protected float height;

	public string Text
	{
		get { return this.text; }
		set
		{
			this.text = value ?? string.Empty;
			this.CalcSize();
		}
	}

	public Vector3 TopLeft
	{
		get { return Vector3.zero; }
	}

	public Vector3 BottomRight
	{
		get { return new Vector3(this.width, -this.height, 0f); }
	}

	public void CalcSize()
	{
		string[] lines = this.text.Split('\n');
		int longest = 0;
		foreach (string line in lines)
		{
			longest = Mathf.Max(longest, line.Length);
		}
		this.width = longest * this.characterSize * 0.5f;
		this.height = lines.Length * this.characterSize;
	}
}
