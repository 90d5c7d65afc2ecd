/*
 * Sets the screen size and gives a camera a Letterbox with the target aspect factors and bar
 * switches. After one frame it prints both aspects, the rectangles r1 and r2, and what was drawn.
 */
using System;
using RenderFX;
using UnityEngine;

// letterbox [screenWidth] [screenHeight] [widthFactor] [heightFactor] [letterBox] [columnBars]
public static class LetterboxScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		// The defaults give a 4:3 screen against a 16:9 target.
		Screen.width = Scene.Arg(args, 0, 1440);
		Screen.height = Scene.Arg(args, 1, 1080);
		Letterbox box = new GameObject("Camera").AddComponent<Letterbox>();
		box.widthFactor = Scene.Arg(args, 2, 16f);
		box.heightFactor = Scene.Arg(args, 3, 9f);
		box.letterBox = Scene.Arg(args, 4, true);
		box.columnBars = Scene.Arg(args, 5, true);
		Host.Step();
		Console.WriteLine("screen " + Screen.width + "x" + Screen.height + ", camera aspect " + box.camAspect.ToString("0.000") + ", target " + box.tgtAspectRatio.ToString("0.000"));
		Console.WriteLine("r1 " + box.r1);
		Console.WriteLine("r2 " + box.r2);
		Scene.PrintDrawn();
	}
}
