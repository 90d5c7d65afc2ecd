using System;
using System.Linq;
using KSP.UI.Screens;
using UnityEngine;

// rnd [overlay...]: the research tree with two nodes and RnDDebugUtilHost; each overlay named
// (TechIDs, ScienceCosts, Links) is switched in the window, then the screen closes
public static class RnDScene
{
	public static RDTechTree Tree()
	{
		RDTechTree tree = new GameObject("TechTree").AddComponent<RDTechTree>();
		RDNode start = new RDNode { techID = "start", title = "Start", scienceCost = 0, rect = new Rect(100f, 100f, 80f, 40f) };
		tree.nodes.Add(start);
		tree.nodes.Add(new RDNode { techID = "basicRocketry", title = "Basic Rocketry", scienceCost = 5, rect = new Rect(300f, 60f, 80f, 40f), parents = { start } });
		return tree;
	}

	public static void Run(string[] args)
	{
		Host.Reset();
		RDTechTree tree = Tree();
		GameObject screen = new GameObject("RnDScreen");
		screen.AddComponent<RnDDebugUtilHost>().techTree = tree;
		Host.Step();
		foreach (string overlay in args)
		{
			Host.Press(overlay);
		}
		Host.Step();
		Console.WriteLine("overlays: " + (tree.overlays == 0 ? "none" : tree.overlays.ToString()));
		Scene.PrintDrawn();
		UnityEngine.Object.Destroy(screen);
		Host.Run(0.04f);
		Console.WriteLine("screen closed, overlays: " + (tree.overlays == 0 ? "none" : tree.overlays.ToString()));
		Scene.PrintDrawn();
	}
}
