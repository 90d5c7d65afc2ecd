using System;
using System.Reflection;
using HighlightingSystem;
using UnityEngine;

// highlight [setting] [scene] [supported]: HighlightingSystemDriver with its renderer starts in FLIGHT
// with edge highlighting on or off (true/false); the flipped setting is applied, then it is set back
// and the scene (e.g. EDITOR) loads
public static class HighlightScene
{
	public static HighlightingRenderer Driven()
	{
		GameObject cam = new GameObject("Camera");
		HighlightingRenderer renderer = cam.AddComponent<HighlightingRenderer>();
		HighlightingSystemDriver driver = cam.AddComponent<HighlightingSystemDriver>();
		// The inspector's wiring of the serialized field.
		typeof(HighlightingSystemDriver).GetField("hlRenderer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(driver, renderer);
		return renderer;
	}

	public static void Run(string[] args)
	{
		Host.Reset();
		HighLogic.LoadedScene = GameScenes.FLIGHT;
		GameSettings.EDGE_HIGHLIGHTING_PPFX = Scene.Arg(args, 0, true);
		HighlightingRenderer renderer = Driven();
		renderer.IsSupported = Scene.Arg(args, 2, true);
		void Print(string what) => Console.WriteLine(what + ": setting " + GameSettings.EDGE_HIGHLIGHTING_PPFX + ", supported " + renderer.IsSupported + ", renderer enabled " + renderer.enabled);
		Host.Step();
		Print("started in FLIGHT");
		GameSettings.EDGE_HIGHLIGHTING_PPFX ^= true;
		GameSettings.ApplySettings();
		Host.Step();
		Print("flipped and applied");
		GameSettings.EDGE_HIGHLIGHTING_PPFX ^= true;
		HighLogic.LoadScene(Enum.Parse<GameScenes>(Scene.Arg(args, 1, "EDITOR"), true));
		Host.Step();
		Print("set back, " + HighLogic.LoadedScene + " loaded");
	}
}
