using UnityEngine;

public enum FlightUIMode
{
	STAGING,
	DOCKING,
	MAPMODE
}

// Which set of flight controls the UI shows.
public class FlightUIModeController : MonoBehaviour
{
	public static FlightUIModeController Instance;
	public FlightUIMode Mode;

	private void Awake()
	{
		FlightUIModeController.Instance = this;
	}
}
