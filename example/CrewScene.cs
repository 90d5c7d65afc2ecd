/*
 * Builds a vessel with one crewed pod per kerbal and a portrait manager anchored at the bottom
 * right. It then presses each given character once with a frame after each, steps once more, and
 * prints what was drawn and which pods' internal spaces are active.
 */
using System;
using UnityEngine;

// crew [crew count] [presses, e.g. ">>" or "><"] [camera mode: Flight, Map, IVA, Internal]: each
// crew member in a part of their own, portraits placed left of an anchor at the bottom right.
public static class CrewScene
{
	public static void Run(string[] args)
	{
		// The camera mode name is matched ignoring case, so "map" selects Map.
		Vessel vessel = CrewScene.Crew(Scene.Arg(args, 0, 5), (CameraManager.CameraMode)Enum.Parse(typeof(CameraManager.CameraMode), Scene.Arg(args, 2, "Flight"), true));
		foreach (char c in Scene.Arg(args, 1, ">"))
		{
			Host.Press(c.ToString());
			Host.Step();
		}
		Host.Step();
		Scene.PrintDrawn();
		Console.WriteLine("internal spaces active: " + string.Join(", ", vessel.parts.FindAll(p => p.internalModel.activeSelf).ConvertAll(p => p.name)));
	}

	public static Vessel Crew(int count, CameraManager.CameraMode mode)
	{
		Host.Reset();
		StagingScene.UI();
		new GameObject("cameras").AddComponent<CameraManager>().currentCameraMode = mode;
		new GameObject("flight").AddComponent<FlightGlobals>();
		Vessel vessel = FlightGlobals.ActiveVessel = new GameObject("vessel").AddComponent<Vessel>();
		// ActiveCrew is reached through the type, so it outlives earlier builds; it is emptied
		// before the manager is created.
		KerbalGUIManager.ActiveCrew.Clear();
		KerbalGUIManager manager = new GameObject("crew portraits").AddComponent<KerbalGUIManager>();
		manager.useDrawQueue = true;
		manager.screenAnchor = new GameObject("anchor").transform;
		manager.screenAnchor.position = new Vector3(8.5f, -4.5f, 0f);
		for (int i = 0; i < count; i++)
		{
			Part part = new GameObject("pod" + i).AddComponent<Part>();
			vessel.parts.Add(part);
			part.internalModel = new GameObject("pod" + i + " internal");
			Kerbal kerbal = new GameObject("crew" + i).AddComponent<Kerbal>();
			kerbal.InPart = part;
			// Each kerbal sits under its own pod's internal model, which is what the active-space
			// report in Run inspects.
			kerbal.transform.parent = part.internalModel.transform;
		}
		Host.Step();
		return vessel;
	}
}
