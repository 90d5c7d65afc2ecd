/*
 * Scale, camera and material shared by screen-space drawing; referenceCam must be set before
 * MousePosition is read.
 */
using UnityEngine;

public static class ScreenSafeUI
{
	public static float PixelRatio = 1f;
	public static Camera referenceCam;
	public static Material TextureMaterial;

	// In the UI camera's world space.
	public static Vector3 MousePosition
	{
		get
		{
			return ScreenSafeUI.referenceCam.ScreenToWorldPoint(Input.mousePosition);
		}
	}
}
