/*
 * Records the current camera mode, and exposes the most recently awakened instance through the
 * static Instance.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
	public enum CameraMode
	{
		Flight,
		Map,
		IVA,
		Internal
	}

	public static CameraManager Instance;
	public CameraManager.CameraMode currentCameraMode;

	private void Awake()
	{
		CameraManager.Instance = this;
	}
}
