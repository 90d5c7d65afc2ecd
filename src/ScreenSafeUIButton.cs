/*
 * Runs OnPress, if set, when a click pressed and released on the same collider ends.
 */
using UnityEngine;

public class ScreenSafeUIButton : MonoBehaviour
{
	public Callback OnPress;

	private void OnMouseUpAsButton()
	{
		if (this.OnPress != null)
		{
			this.OnPress();
		}
	}
}
