using System;
using System.Linq;
using UnityEngine;

// camerafx [amplitude] [frequency] [button...]: CameraFXTester beside CameraFX; each button ("Add FX",
// "Remove FX", or "disable" for the CameraFX) is pressed with the wobble tuned, then 0.5 s runs
public static class CameraFXScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		GameObject cam = new GameObject("FlightCamera");
		CameraFX fx = cam.AddComponent<CameraFX>();
		CameraFXTester tester = cam.AddComponent<CameraFXTester>();
		Host.Step();
		string[] buttons = args.Length > 2 ? args.Skip(2).ToArray() : new[] { "Add FX", "Add FX", "Remove FX" };
		foreach (string button in buttons)
		{
			CameraFXModules.Wobble panel = (CameraFXModules.Wobble)Flight.Get(tester, "fxWobbleCreationPanel");
			panel.amplitude = Scene.Arg(args, 0, 1f);
			panel.frequency = Scene.Arg(args, 1, 1f);
			if (button == "disable")
				fx.enabled = false;
			else
				Host.Press(button);
			Host.Run(0.5f);
			Console.WriteLine(button + ": " + fx.FX.Count + " effect(s), camera at " + cam.transform.position + ", turned " + Vector3.Angle(Vector3.forward, cam.transform.forward).ToString("0.00") + " deg");
			Console.WriteLine("  " + string.Join(" | ", Host.Drawn.Where(d => d.kind == "box" || d.kind == "label").Select(d => d.text)));
		}
	}
}
