using UnityEngine;

public class ScreenSafeUIButton : MonoBehaviour
{
	public Callback OnPress;

	// Sent when the mouse is pressed and released over the button.
	private void OnMouseUpAsButton()
	{
		if (this.OnPress != null)
		{
			this.OnPress();
		}
	}
}
