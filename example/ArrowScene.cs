/*
 * Places an object carrying ArrowPointerTest at the given point and steps the given number of
 * frames. After each frame it prints how many children the object has, the first child's
 * ArrowPointer settings when there is one, and what the frame drew.
 */
using System;
using UnityEngine;

// arrow [x] [y] [z] [frames]: ArrowPointerTest on an object at (x, y, z)
public static class ArrowScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		GameObject holder = new GameObject("Holder");
		holder.transform.position = new Vector3(Scene.Arg(args, 0, 0f), Scene.Arg(args, 1, 0f), Scene.Arg(args, 2, 0f));
		holder.AddComponent<ArrowPointerTest>();
		// Defaults to two frames when no fourth value is given.
		int frames = Scene.Arg(args, 3, 2);
		for (int i = 1; i <= frames; i++)
		{
			Host.Step();
			Console.WriteLine("frame " + i + ": " + holder.transform.childCount + " child(ren)");
			if (holder.transform.childCount > 0)
			{
				ArrowPointer arrow = holder.transform.GetChild(0).GetComponent<ArrowPointer>();
				Console.WriteLine("  arrow at " + arrow.transform.position + ", direction " + arrow.direction + ", length " + arrow.length + ", world space " + arrow.worldSpace);
			}
			Scene.PrintDrawn();
		}
	}
}
