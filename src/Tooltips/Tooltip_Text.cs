/*
 * Writes a caption and an optional title into the prefab's text objects.
 */
using UnityEngine;

namespace Tooltips
{
	/// <summary>
	/// Basic text Tooltip prefab.
	/// </summary>
	public class Tooltip_Text : MonoBehaviour
	{
		public SpriteText title;
		public SpriteTextRich text;

		public void Setup(string text, string title = null)
		{
			if(this.title != null)
			{
				// A null title keeps the prefab's existing title text.
				if(title != null)
					this.title.Text = title;
			}
			if(this.text != null)
			{
				this.text.Text = text;
			}
		}
	}
}
