/*
 * Lowers a landing leg from 100 m up, then raises it, printing its state, pivot angle and icon
 * colour every 0.2 s. Last, it copies the saved flight state into a second leg and prints that leg
 * after one frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// leg [seconds gear down] [seconds gear up]: holds each gear command that long, then loads the saved state into a new leg.
public static class LegScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		Vessel vessel = Flight.Start(100f);
		LandingLeg leg = Flight.Part<LandingLeg>(vessel, "Strut0");
		Host.Step();
		LegScene.Print(leg, "start");
		vessel.ctrlState.gearDown = true;
		LegScene.Hold(leg, Scene.Arg(args, 0, 1f), "gear down");
		vessel.ctrlState.gearDown = false;
		vessel.ctrlState.gearUp = true;
		LegScene.Hold(leg, Scene.Arg(args, 1, 0.5f), "gear up");
		Dictionary<string, KSPParseable> saved = new Dictionary<string, KSPParseable>();
		leg.onFlightStateSave(saved);
		foreach (KeyValuePair<string, KSPParseable> entry in saved)
		{
			Console.WriteLine("saved " + entry.Key + " = " + entry.Value.value);
		}
		LandingLeg fresh = Flight.Part<LandingLeg>(vessel, "Strut0");
		fresh.onFlightStateLoad(saved);
		vessel.ctrlState.gearUp = false;
		Host.Step();
		LegScene.Print(fresh, "loaded");
	}

	private static void Hold(LandingLeg leg, float seconds, string command)
	{
		// Runs 0.2 s slices while t stays below seconds plus 0.1, so 1 s gives five slices, at
		// 0.2, 0.4, 0.6, 0.8 and 1.0.
		for (float t = 0.2f; t < seconds + 0.1f; t += 0.2f)
		{
			Host.Run(0.2f);
			LegScene.Print(leg, command + " " + t.ToString("F1") + "s");
		}
	}

	private static void Print(LandingLeg leg, string when)
	{
		// pivotAngle is private and read by reflection; the icon is named after a matching
		// XKCDColors field when there is one.
		Console.WriteLine("{0}: {1}, pivot {2:F1} deg, icon {3}", when, leg.legState, Flight.Get(leg, "pivotAngle"), Flight.Icon(leg));
	}
}
