/*
 * Sets up a probe carrying two high-definition camera scanners over a body, with or without a
 * biome map. It sends each comma-separated event in turn, steps a frame after each, and prints the
 * result, whether the scanner window is open and both scanners' enabled flags.
 */
using System;
using KSP.UI.Dialogs;
using KSP.UI.Screens;
using UnityEngine;

// scanner [events] [biomeMap]: comma-separated events sent in turn to a vessel's two scanners: toggle (the part
// menu's "Toggle scanner GUI"), off1/off2/on1/on2 (disable/enable a scanner), check (IsSituationValid), pan (map ">")
public static class ScannerScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		HighLogic.LoadedScene = GameScenes.FLIGHT;
		new GameObject("Messages").AddComponent<ScreenMessages>();
		CelestialBody body = new GameObject("Lumo").AddComponent<CelestialBody>();
		body.bodyName = "Lumo";
		if (Scene.Arg(args, 1, true))
		{
			// Left unset when the second value is false, so the body has no biome map.
			body.BiomeMap = new Texture2D(512, 256) { name = "Lumo biomes" };
		}
		Vessel vessel = new GameObject("Probe").AddComponent<Vessel>();
		vessel.mainBody = body;
		ModuleHighDefCamera[] scanners = new ModuleHighDefCamera[2];
		for (int i = 0; i < 2; i++)
		{
			Part part = new GameObject("Scanner part " + (i + 1)).AddComponent<Part>();
			part.vessel = vessel;
			vessel.parts.Add(part);
			scanners[i] = part.gameObject.AddComponent<ModuleHighDefCamera>();
		}
		foreach (string e in Scene.Arg(args, 0, "toggle,pan,off1,off2,toggle,check").Split(','))
		{
			// Names ending in 2 go to the second scanner and all others to the first, so toggle,
			// pan and check always act on scanner 1.
			ModuleHighDefCamera scanner = scanners[e.EndsWith("2") ? 1 : 0];
			string result = string.Empty;
			if (e == "toggle")
			{
				scanner.Events["ToggleGui"].Invoke();
			}
			else if (e == "pan")
			{
				Host.Press(">");
			}
			else if (e == "check")
			{
				result = " -> situation valid: " + scanner.IsSituationValid();
			}
			else if (e.StartsWith("off"))
			{
				scanner.DisableModule();
			}
			else if (e.StartsWith("on"))
			{
				scanner.EnableModule();
			}
			else
			{
				// Unrecognised events still step a frame and print.
				result = " -> unknown event";
			}
			Host.Step();
			Console.WriteLine(e + result + "; window " + (NBSDialog.isDisplaying ? "open" : "closed") + ", scanners enabled: " + scanners[0].isEnabled + ", " + scanners[1].isEnabled);
			Scene.PrintDrawn();
		}
	}
}
