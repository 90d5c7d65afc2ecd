/*
 * Expands a stack icon info box, collapses it once the first given time has passed, and steps it
 * in 0.02 s frames. Each frame it prints the box's length, whether its text draws and the width of
 * each drawn item.
 */
using System;
using UnityEngine;

// infobox [seconds after Expand] [seconds after Collapse] [UI mode: STAGING, DOCKING, MAPMODE]
public static class InfoboxScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		StagingScene.UI();
		new GameObject("UI mode").AddComponent<FlightUIModeController>().Mode = (FlightUIMode)Enum.Parse(typeof(FlightUIMode), Scene.Arg(args, 2, "STAGING"), true);
		StackIconInfoBox box = InfoboxScene.Box();
		box.Expand();
		// The extra 0.01 s keeps the last frame despite float drift; with the defaults 0.3 and 0.2
		// it runs about 25 frames.
		for (float t = 0.02f; t < Scene.Arg(args, 0, 0.3f) + Scene.Arg(args, 1, 0.2f) + 0.01f; t += 0.02f)
		{
			if (t > Scene.Arg(args, 0, 0.3f) && !box.collapsed)
			{
				Console.WriteLine("collapse");
				box.Collapse();
			}
			Host.Step();
			Console.WriteLine("t={0:F2}s length {1:F3}, text {2}, drew: {3}", t, box.length, box.msgBox.drawText ? "on" : "off", string.Join(", ", Host.Drawn.ConvertAll(d => d.text + " " + d.rect.width.ToString("F0") + "px")));
		}
	}

	public static StackIconInfoBox Box()
	{
		GameObject go = new GameObject("info box");
		// Kept inactive while the message box, progress bar and textures are wired, so activation
		// finds them all set.
		go.SetActive(false);
		StackIconInfoBox box = go.AddComponent<StackIconInfoBox>();
		box.msgBox = go.AddComponent<MessageBox>();
		box.msgBox.text = "Fuel";
		box.msgBox.bg = new Texture2D(1, 1) { name = "box" };
		box.progressBar = go.AddComponent<ProgressBar>();
		box.progressBar.bg = new Texture2D(1, 1) { name = "bar" };
		box.progressBar.height = 8f;
		box.pBarPos = new Vector3(0f, -0.5f, 0f);
		go.SetActive(true);
		return box;
	}
}
