/*
 * Puts numbered panels under a panel manager, with the first as the initial panel, and lets two
 * frames pass. It then brings in each listed panel, printing every panel's active state and x
 * position a frame later and again one second on.
 */
using System;
using UnityEngine;

// panels [count=3] [bring-ins: index or index:DIRECTION, default 2 1:AUTO]
public static class PanelsScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		BrametroPanelManager m = new GameObject("Panels").AddComponent<BrametroPanelManager>();
		m.deactivateAllButInitialAtStart = true;
		for (int i = 0; i < Scene.Arg(args, 0, 3); i++)
		{
			UIPanelBase panel = new GameObject("Panel" + i).AddComponent<UIPanelBase>();
			panel.index = i;
			panel.transform.parent = m.transform;
		}
		m.initialPanel = m.GetComponentInChildren<UIPanelBase>();
		PanelsScene.Print("frame 1:", m, 0f);
		PanelsScene.Print("frame 2:", m, 0f);
		// A move of "1:AUTO" brings in panel 1 from AUTO, and a bare index also uses AUTO. The
		// direction name must match case exactly, and an index that is not a number throws.
		foreach (string move in args.Length > 1 ? args[1..] : new string[] { "2", "1:AUTO" })
		{
			string[] part = move.Split(':');
			m.BringIn(m.panels[int.Parse(part[0])], part.Length > 1 ? Enum.Parse<UIPanelManager.MENU_DIRECTION>(part[1]) : UIPanelManager.MENU_DIRECTION.AUTO);
			PanelsScene.Print("bring in " + move + ", a frame later:", m, 0f);
			PanelsScene.Print("  1 s later:", m, 1f);
		}
	}

	private static void Print(string when, UIPanelManager m, float seconds)
	{
		Host.Step();
		Host.Run(seconds);
		foreach (UIPanelBase panel in m.panels)
		{
			when += " " + panel.name + (panel.gameObject.activeSelf ? " active" : " inactive") + " x " + panel.transform.localPosition.x + ";";
		}
		Console.WriteLine(when);
	}
}
