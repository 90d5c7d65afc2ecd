/*
 * Each frame, the FX modules flagged for the flight camera add up a shake offset, a turn and a
 * scale. The result replaces last frame's shake on the camera's local transform. Any other
 * movement of the camera is kept.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraFXCollection : List<CameraFXModules.CameraFXModule>
{
	public void AddFX(CameraFXModules.CameraFXModule fx)
	{
		this.Add(fx);
	}

	public void RemoveFX(CameraFXModules.CameraFXModule fx)
	{
		this.Remove(fx);
	}
}

[RequireComponent(typeof(FlightCamera))]
public class CameraFX : MonoBehaviour
{
	public CameraFXCollection FX = new CameraFXCollection();
	private Vector3 lastOffset;
	/// <summary>
	/// Starting at identity means the first frame's inverse has nothing to undo.
	/// </summary>
	private Quaternion lastRotation = Quaternion.identity;

	// Takes last frame's shake off the camera and puts this frame's on.
	private void LateUpdate()
	{
		Vector3 offset = Vector3.zero, euler = Vector3.zero;
		float scale = 1f;
		for (int i = 0; i < this.FX.Count; i++)
		{
			if ((this.FX[i].views & CameraFXModules.Views.FlightCamera) != 0)
				this.FX[i].Apply(Time.time, ref offset, ref euler, ref scale);
		}
		// The scale applies to the sum of all modules, so a Fade anywhere in the list scales every
		// Wobble, whether before or after it.
		Quaternion rotation = Quaternion.Euler(euler * scale);
		// Only the change is applied: an offset of 0.2 last frame and 0.5 now moves the camera by
		// 0.3.
		this.transform.localPosition += offset * scale - this.lastOffset;
		this.transform.localRotation = this.transform.localRotation * Quaternion.Inverse(this.lastRotation) * rotation;
		this.lastOffset = offset * scale;
		this.lastRotation = rotation;
	}
}
