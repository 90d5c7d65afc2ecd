using UnityEngine;

public class SpriteTextRich : MonoBehaviour
{
	public string text = string.Empty;
	public float characterSize = 1f;

	public string Text
	{
		get { return this.text; }
		set { this.text = value; }
	}

	public Vector3 TopLeft
	{
		get { return Vector3.zero; }
	}

	// Laid out from the upper left like SpriteText, glyphs half as wide as a line is high.
	public Vector3 BottomRight
	{
		get
		{
			string[] lines = this.text.Split('\n');
			int longest = 0;
			foreach (string line in lines)
			{
				longest = Mathf.Max(longest, line.Length);
			}
			return new Vector3(longest * this.characterSize * 0.5f, -lines.Length * this.characterSize, 0f);
		}
	}
}
