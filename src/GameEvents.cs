/// <summary>
/// Static events that other code fires and listens to: settings applied, scene loaded, vessel
/// changed.
/// </summary>
public static class GameEvents
{
	public static EventVoid onTooltipDestroyRequested = new EventVoid();

	public static EventVoid OnGameSettingsApplied = new EventVoid();

	public static EventData<GameScenes> onLevelWasLoaded = new EventData<GameScenes>();

	public static EventData<Vessel> onVesselWasModified = new EventData<Vessel>();
}
