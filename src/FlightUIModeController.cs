/*
 * Keeps the flight UI mode and exposes the most recently awakened instance through the static
 * Instance.
 */
using UnityEngine;

public enum FlightUIMode
{
	STAGING,
	DOCKING,
	MAPMODE
}

public class FlightUIModeController : MonoBehaviour
{
	public static FlightUIModeController Instance;
	public FlightUIMode Mode;

	private void Awake()
	{
		FlightUIModeController.Instance = this;
	}
}
