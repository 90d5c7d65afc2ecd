/*
 * Creates cameras 1000 units apart, with the first tagged MainCamera, and places screen-positioned
 * object A and object B relative to A. It then repositions B and prints which camera B used and
 * where both ended up.
 */
using System;
using UnityEngine;

// placement [cameras=Main,GUICamera] [A: x=100 y=-100 z=10] [B from A: x=50 y=-20 z=0]
public static class PlacementScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		string[] names = Scene.Arg(args, 0, "Main,GUICamera").Split(',');
		for (int i = 0; i < names.Length; i++)
		{
			Camera cam = new GameObject(names[i]).AddComponent<Camera>();
			cam.transform.position = new Vector3(i * 1000f, 0f, 0f);
			// Later cameras keep their own tag, so only the first counts as the main camera.
			cam.tag = i == 0 ? "MainCamera" : cam.tag;
		}
		BrametroEZScreenPlacement a = new GameObject("A").AddComponent<BrametroEZScreenPlacement>();
		BrametroEZScreenPlacement b = new GameObject("B").AddComponent<BrametroEZScreenPlacement>();
		a.screenPos = new Vector3(Scene.Arg(args, 1, 100f), Scene.Arg(args, 2, -100f), Scene.Arg(args, 3, 10f));
		b.screenPos = new Vector3(Scene.Arg(args, 4, 50f), Scene.Arg(args, 5, -20f), Scene.Arg(args, 6, 0f));
		b.relativeObject = a.transform;
		b.Reposition();
		Console.WriteLine("camera " + b.renderCamera.name + "; A at " + a.transform.position + ", B at " + b.transform.position + ", on screen " + b.renderCamera.WorldToScreenPoint(b.transform.position));
	}
}
