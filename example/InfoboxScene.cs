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
		InfoboxScene.Watch(box, Scene.Arg(args, 0, 0.3f));
		Console.WriteLine("collapse");
		box.Collapse();
		InfoboxScene.Watch(box, Scene.Arg(args, 1, 0.2f));
	}

	public static StackIconInfoBox Box()
	{
		GameObject go = new GameObject("info box");
		go.SetActive(false);
		StackIconInfoBox box = go.AddComponent<StackIconInfoBox>();
		box.msgBox = go.AddComponent<MessageBox>();
		box.msgBox.text = "Fuel";
		box.msgBox.bg = new Texture2D(1, 1) { name = "box" };
		box.progressBar = go.AddComponent<ProgressBar>();
		box.progressBar.bar = new Texture2D(1, 1) { name = "bar" };
		box.pBarPos = new Vector3(0f, -0.5f, 0f);
		go.SetActive(true);
		return box;
	}

	private static void Watch(StackIconInfoBox box, float seconds)
	{
		for (float t = 0.02f; t < seconds + 0.01f; t += 0.02f)
		{
			Host.Step();
			Console.WriteLine("t={0:F2}s length {1:F3}, text {2}, active {3}, drew: {4}", t, box.length, box.msgBox.drawText ? "on" : "off", box.gameObject.activeSelf, string.Join(", ", Host.Drawn.ConvertAll(d => d.text + " " + d.rect.width.ToString("F0") + "px")));
		}
	}
}
