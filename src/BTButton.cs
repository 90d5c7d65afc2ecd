using UnityEngine;

// A button on a bordered background sprite; its borders keep their size when the button is resized.
public class BTButton : AutoSpriteControlBase
{
	public Vector2 topLeftBorder;
	public Vector2 bottomRightBorder;

	public void SetSize(float width, float height)
	{
		this.width = width;
		this.height = height;
		this.CalcSize();
	}
}
