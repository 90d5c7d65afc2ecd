using System;
using UnityEngine;

// staging [parts, e.g. fin,fin,chute,chute,leg] [add|delete|drag] [drag height]: a stage of
// those parts above an empty one; "fin" is a control surface, other kinds group by type.
public static class StagingScene
{
	public static void Run(string[] args)
	{
		StageGroup top = StagingScene.Build(Scene.Arg(args, 0, "fin,fin,chute,chute,leg"));
		string action = Scene.Arg(args, 1, "add");
		Console.WriteLine(action + ":");
		if (action == "drag")
		{
			StagingScene.Drag(top, Scene.Arg(args, 2, 1f));
		}
		else
		{
			(action == "add" ? top.addBelowButton : top.deleteButton).SendMessage("OnMouseUpAsButton");
		}
		Host.Run(0.4f);
		foreach (StageGroup stage in Staging.stages)
		{
			Console.WriteLine("stage " + stage.InverseStageIndex + " at " + stage.transform.position + ", length " + stage.length);
			foreach (StackIcon icon in stage.icons)
			{
				Console.WriteLine("  " + icon.partType + " at " + icon.transform.position + (icon.grouped ? " grouped under " + icon.groupLead.partType : string.Empty) + (icon.groupLead == icon ? " leads " + icon.groupedIcons.Count : string.Empty));
			}
		}
		Scene.PrintDrawn();
	}

	// Two stages, the top one holding the parts, sorted and settled.
	public static StageGroup Build(string kinds)
	{
		Host.Reset();
		HighLogic.LoadedScene = GameScenes.EDITOR;
		StagingScene.UI();
		StagingScene.Stack();
		StageGroup top = Staging.AddStageAt(0);
		Staging.AddStageAt(1);
		foreach (string kind in kinds.Split(',', StringSplitOptions.RemoveEmptyEntries))
		{
			Part part = kind == "fin" ? new GameObject(kind).AddComponent<ControlSurface>() : new GameObject(kind).AddComponent<Part>();
			part.stackIconGrouping = StackIconGrouping.SAME_TYPE;
			top.AddIcon(part.stackIcon);
		}
		Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
		Host.Step();
		top.Sort();
		Host.Run(0.4f);
		return top;
	}

	// Takes the stage by its header and drags it to that height.
	public static void Drag(StageGroup stage, float y)
	{
		Input.mousePosition = ScreenSafeUI.referenceCam.WorldToScreenPoint(stage.transform.position);
		stage.OnMouseDown();
		Input.mousePosition = ScreenSafeUI.referenceCam.WorldToScreenPoint(new Vector3(0f, y, 0f));
		stage.OnMouseDrag();
		Host.Step();
		stage.OnMouseUp();
	}

	// The UI camera and the draw queues every screen-safe scene needs.
	public static Camera UI()
	{
		ScreenSafeUI.referenceCam = new GameObject("UI camera").AddComponent<Camera>();
		new GameObject("Rendering").AddComponent<RenderingManager>();
		return ScreenSafeUI.referenceCam;
	}

	// A stack at the top of the screen whose stage template lays icons down the screen.
	private static void Stack()
	{
		GameObject template = new GameObject("stage");
		template.SetActive(false);
		template.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		StageGroup stage = template.AddComponent<StageGroup>();
		stage.header = new Texture2D(1, 1) { name = "header" };
		stage.bg = new Texture2D(1, 1) { name = "bg" };
		stage.iconSpacing = 0.25f;
		stage.bgColor = Color.grey;
		stage.addBelowButton = new GameObject("add").AddComponent<ScreenSafeUIButton>();
		stage.deleteButton = new GameObject("delete").AddComponent<ScreenSafeUIButton>();
		stage.addBelowButton.transform.SetParent(template.transform, false);
		stage.deleteButton.transform.SetParent(template.transform, false);
		Staging stack = new GameObject("stack").AddComponent<Staging>();
		stack.transform.position = new Vector3(0f, 4f, 0f);
		stack.stageTemplate = stage;
	}
}
