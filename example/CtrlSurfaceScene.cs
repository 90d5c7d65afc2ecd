/*
 * Puts a control surface 2 units to the right of a root part and gives both a forward velocity. It
 * steps once without input, then again with the given pitch, yaw and roll, and prints the
 * deflection, force, drag, stats and centre of lift.
 */
using System;
using UnityEngine;

// ctrlsurface [pitch] [yaw] [roll] [speed m/s]: a control surface on a right wing, one physics step with those inputs.
public static class CtrlSurfaceScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		Vessel vessel = Flight.Start(0f);
		Part root = Flight.Part<Part>(vessel);
		ControlSurface surface = Flight.Part<ControlSurface>(vessel, "control");
		surface.transform.position = new Vector3(2f, 0f, 0f);
		Vector3 velocity = new Vector3(0f, 0f, Scene.Arg(args, 3, 50f));
		root.Rigidbody.velocity = surface.Rigidbody.velocity = velocity;
		Host.Step();
		vessel.ctrlState.pitch = Scene.Arg(args, 0, 0.5f);
		vessel.ctrlState.yaw = Scene.Arg(args, 1, 0f);
		vessel.ctrlState.roll = Scene.Arg(args, 2, 0f);
		// Cleared before the step with inputs, so any nonzero force printed was written during
		// that step.
		surface.Rigidbody.force = Vector3.zero;
		Host.Step();
		Console.WriteLine("deflection {0:F2} deg, lift force {1}, drag {2:F2}", (float)Flight.Get(surface, "CtrlSrfRotation") * surface.ctrlSurfaceRange, surface.Rigidbody.force, surface.maximum_drag);
		Console.WriteLine("stats: " + surface.OnGetStats());
		CenterOfLiftQuery query = new CenterOfLiftQuery { refVector = velocity };
		surface.SendMessage("OnCenterOfLiftQuery", query);
		Console.WriteLine("centre of lift at {0}, direction {1}, lift {2:F1}", query.pos, query.dir, query.lift);
	}
}
