/*
 * Drops a parachute part from the given height at the given vertical speed, optionally decoupled,
 * and activates it. It moves the part by hand until its private deploymentState reaches 3 or 6000
 * steps pass, printing whenever the state or icon changes.
 */
using System;
using UnityEngine;

// parachute [altitude m] [vertical speed m/s] [connected]: stages a chute and flies it down at that speed.
public static class ParachuteScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		Vessel vessel = Flight.Start(Scene.Arg(args, 0, 4000f));
		HParachutes chute = Flight.Part<HParachutes>(vessel, "model", "Cone");
		chute.closedDrag = 0.2f;
		chute.semiDeployedDrag = 1f;
		chute.fullyDeployedDrag = 500f;
		chute.Rigidbody.velocity = new Vector3(0f, Scene.Arg(args, 1, -60f), 0f);
		Transform canopy = chute.FindModelTransform("model");
		Host.Step();
		if (!Scene.Arg(args, 2, true))
		{
			chute.decouple(0f);
		}
		chute.force_activate();
		string last = null;
		for (int i = 0; i < 6000 && (int)Flight.Get(chute, "deploymentState") < 3; i++)
		{
			double altitude = FlightGlobals.getAltitudeAtPos(chute.transform.position);
			if (altitude <= 0.0)
			{
				chute.Rigidbody.velocity = Vector3.zero;
			}
			// Position is advanced here at 0.02 s per step, so a velocity of -60 m/s moves the
			// part 1.2 m each step.
			chute.transform.position += chute.Rigidbody.velocity * 0.02f;
			Host.Step();
			string line = "state " + Flight.Get(chute, "deploymentState") + ", icon " + Flight.Icon(chute);
			// Every 500th step is printed even without a change.
			if (line != last || i % 500 == 0)
			{
				Console.WriteLine("t={0,5:F1}s alt={1,6:F0}m {2}, canopy scale {3}, drag {4:F2}", Time.time, altitude, line, canopy.localScale, chute.maximum_drag);
			}
			last = line;
		}
	}
}
