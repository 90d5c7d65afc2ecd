// Stands in for the EZ GUI library's UIManager: the one manager holding the UI cameras and the camera pointer rays are cast from.
using UnityEngine;

public class UIManager : MonoBehaviour
{
	public static UIManager instance;
	public EZCameraSettings[] uiCameras = new EZCameraSettings[0];
	public Camera rayCamera;

	void Awake()
	{
		instance = this;
	}
}

public class EZCameraSettings
{
	public Camera camera;
}
