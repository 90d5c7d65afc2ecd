using UnityEngine;

// A crew member's portrait. It sits in its part's internal space, so it draws only while that
// space is active.
public class Kerbal : MonoBehaviour
{
	public Part InPart;
	public Vector2 screenPos;
	public Texture2D portrait;
	public float avatarSize = 90f;

	private void Start()
	{
		KerbalGUIManager.AddActiveCrew(this);
	}

	private void OnDestroy()
	{
		KerbalGUIManager.RemoveActiveCrew(this);
	}

	private void OnGUI()
	{
		if (CameraManager.Instance.currentCameraMode != CameraManager.CameraMode.Flight)
		{
			return;
		}
		float size = this.avatarSize * ScreenSafeUI.PixelRatio;
		Graphics.DrawTexture(new Rect(this.screenPos.x, this.screenPos.y, size, size), this.portrait, new Rect(0, 0, 1, 1), 0, 0, 0, 0, Color.white, KerbalGUIManager.PortraitRenderMaterial);
		GUI.Label(new Rect(this.screenPos.x, this.screenPos.y + size, size, 18f * ScreenSafeUI.PixelRatio), base.name, KerbalGUIManager.CrewNameTextStyle);
	}
}
