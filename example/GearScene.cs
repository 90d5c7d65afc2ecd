/*
 * Runs a landing gear through a list of commands, each either a part-menu event or a one-frame
 * gear up/down input. It prints the state right after each command and again 1.2 s later. Last, it
 * saves the gear's flight state and loads it into a second gear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// gear [brake held] [commands...]: Raise/Lower click the part menu, up/down send a gear command; then a save is loaded into a new gear.
public static class GearScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		Vessel vessel = Flight.Start(0f);
		LandingGear gear = GearScene.Make(vessel);
		if (Scene.Arg(args, 0, false))
		{
			Host.Keys.Add(gear.brakeKey);
		}
		Host.Step();
		GearScene.Print(gear, "start");
		// The first value is the brake flag, so commands start at index 1. The bound of at least 3
		// means that with no values the commands are Raise, then down.
		for (int i = 1; i < Math.Max(args.Length, 3); i++)
		{
			string command = Scene.Arg(args, i, i == 1 ? "Raise" : "down");
			if (command == "up" || command == "down")
			{
				vessel.ctrlState.gearUp = command == "up";
				vessel.ctrlState.gearDown = command == "down";
			}
			else
			{
				// "Raise" becomes the event RaiseLandingGear, the same name Print checks for menu
				// visibility.
				gear.Events[command + "LandingGear"].Invoke();
			}
			Host.Step();
			// Inputs are cleared after one step, so up and down act as a single-frame pulse.
			vessel.ctrlState.gearUp = vessel.ctrlState.gearDown = false;
			GearScene.Print(gear, command);
			Host.Run(1.2f);
			GearScene.Print(gear, command + " +1.2s");
		}
		Dictionary<string, KSPParseable> saved = new Dictionary<string, KSPParseable>();
		gear.onFlightStateSave(saved);
		LandingGear fresh = GearScene.Make(vessel);
		fresh.onFlightStateLoad(saved);
		Host.Step();
		GearScene.Print(fresh, "loaded");
	}

	public static LandingGear Make(Vessel vessel)
	{
		LandingGear gear = Flight.Part<LandingGear>(vessel, "GearPivot", "wheel", "suspension_pivot");
		gear.FindModelTransform("GearPivot").gameObject.AddComponent<Animation>();
		return gear;
	}

	private static void Print(LandingGear gear, string when)
	{
		AnimationState anim = gear.Anim[gear.animationName];
		Console.WriteLine("{0}: {1}, animation at {2:F2} {3}, brake torque {4}, drag {5}, menu Lower {6} Raise {7}", when, gear.gearState, anim.normalizedTime, gear.Anim.isPlaying ? "playing" : "stopped", gear.wheelCollider.brakeTorque, gear.maximum_drag, gear.Events["LowerLandingGear"].active, gear.Events["RaiseLandingGear"].active);
	}
}
