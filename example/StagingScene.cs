/*
 * Builds an editor staging stack of two stages from a template and fills the top one with part
 * icons. It then clicks its add or delete button, or drags it by the header, runs 0.4 s, and
 * prints every stage with its icons and grouping. UI sets up the rendering manager and the
 * reference UI camera that the crew and info box scenes also use.
 */
using System;
using UnityEngine;

// staging [parts, e.g. fin,fin,chute,leg] [add|delete|drag] [drag height]: a stage of those parts
// over an empty one; a fin is a control surface, grouping by module, other kinds group by type.
public static class StagingScene
{
	public static void Run(string[] args)
	{
		StageGroup top = StagingScene.Build(Scene.Arg(args, 0, "fin,fin,chute,chute,leg"));
		string action = Scene.Arg(args, 1, "add");
		if (action == "drag")
		{
			// Any action other than drag or add presses the delete button.
			StagingScene.Drag(top, Scene.Arg(args, 2, 1f));
		}
		else
		{
			(action == "add" ? top.addBelowButton : top.deleteButton).SendMessage("OnMouseUpAsButton");
		}
		Host.Run(0.4f);
		foreach (StageGroup stage in Staging.stages)
		{
			Console.WriteLine("stage " + stage.InverseStageIndex + " at " + stage.transform.position);
			foreach (StackIcon icon in stage.icons)
			{
				Console.WriteLine("  " + icon.partType + " at " + icon.transform.position + (icon.grouped ? " grouped under " + icon.groupLead.partType : ""));
			}
		}
		Scene.PrintDrawn();
	}

	// Two stages, the first holding the parts, sorted and settled.
	public static StageGroup Build(string kinds)
	{
		Host.Reset();
		HighLogic.LoadedScene = GameScenes.EDITOR;
		StagingScene.UI();
		GameObject template = new GameObject("stage");
		template.SetActive(false);
		template.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		StageGroup stage = template.AddComponent<StageGroup>();
		stage.bg = stage.header = new Texture2D(1, 1) { name = "stage" };
		stage.iconSpacing = 0.25f;
		stage.addBelowButton = new GameObject("add").AddComponent<ScreenSafeUIButton>();
		stage.deleteButton = new GameObject("delete").AddComponent<ScreenSafeUIButton>();
		stage.addBelowButton.transform.parent = stage.deleteButton.transform.parent = template.transform;
		Staging stack = new GameObject("stack").AddComponent<Staging>();
		stack.transform.position = new Vector3(0f, 4f, 0f);
		stack.stageTemplate = stage;
		StageGroup top = Staging.AddStageAt(0);
		Staging.AddStageAt(1);
		foreach (string kind in kinds.Split(',', StringSplitOptions.RemoveEmptyEntries))
		{
			// Only "fin" makes a ControlSurface and every other kind is a plain Part; all of them
			// are set to group by the same type.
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
		// Both pointer positions are world points projected through the reference UI camera, so
		// the drag target is height y on the x = 0 line.
		Input.mousePosition = ScreenSafeUI.referenceCam.WorldToScreenPoint(stage.transform.position);
		stage.OnMouseDown();
		Input.mousePosition = ScreenSafeUI.referenceCam.WorldToScreenPoint(new Vector3(0f, y, 0f));
		stage.OnMouseDrag();
		Host.Step();
		stage.OnMouseUp();
	}

	public static Camera UI()
	{
		new GameObject("rendering").AddComponent<RenderingManager>();
		// Returns the camera it assigns as ScreenSafeUI.referenceCam, which Drag uses to project
		// pointer positions.
		return ScreenSafeUI.referenceCam = new GameObject("UI camera").AddComponent<Camera>();
	}
}
