using UnityEngine;

// The screen-space UI's shared settings: its camera, material and pixel scale.
public static class ScreenSafeUI
{
	public static float PixelRatio = 1f;
	public static Camera referenceCam;
	public static Material TextureMaterial;

	// The cursor in the UI camera's world space.
	public static Vector3 MousePosition
	{
		get
		{
			return ScreenSafeUI.referenceCam.ScreenToWorldPoint(Input.mousePosition);
		}
	}
}
