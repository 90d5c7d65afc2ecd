/// <summary>
/// Holds a static setting; ApplySettings only fires the settings-applied event so listeners can
/// react.
/// </summary>
public static class GameSettings
{
	public static bool EDGE_HIGHLIGHTING_PPFX = true;

	public static void ApplySettings()
	{
		GameEvents.OnGameSettingsApplied.Fire();
	}
}
