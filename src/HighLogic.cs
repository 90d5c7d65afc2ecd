/*
 * Holds the loaded scene, skins and game statically; LoadScene records the scene, then fires the
 * level-loaded event.
 */
using UnityEngine;

public class HighLogic : MonoBehaviour
{
	public static GameScenes LoadedScene = GameScenes.LOADING;

	public static GUISkin Skin = new GUISkin();

	public static UISkinDef UISkin = new UISkinDef();

	public static Game CurrentGame = new Game();

	public static bool LoadedSceneIsFlight
	{
		get { return HighLogic.LoadedScene == GameScenes.FLIGHT; }
	}

	public static bool LoadedSceneIsEditor
	{
		get { return HighLogic.LoadedScene == GameScenes.EDITOR; }
	}

	public static void LoadScene(GameScenes scene)
	{
		// The scene is set before the event fires, so listeners see the new one.
		HighLogic.LoadedScene = scene;
		GameEvents.onLevelWasLoaded.Fire(scene);
	}
}
