/*
 * Exercises the staging stack: grouping and sorting of icons within a stage, inserting, deleting
 * and dragging stages, the icon info box animation, and paging of crew portraits. Stages come from
 * StagingScene.Build, which takes a comma-separated list of part names, and Icons adds parts with
 * a chosen grouping rule to an existing stage.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StagingTests
{
	private static List<StackIcon> Icons(StageGroup stage, params (string name, StackIconGrouping rule)[] parts)
	{
		foreach ((string name, StackIconGrouping rule) in parts)
		{
			Part part = new GameObject(name).AddComponent<Part>();
			part.stackIconGrouping = rule;
			stage.AddIcon(part.stackIcon);
		}
		return stage.icons;
	}

	[Fact]
	public void StageGroupGroupsMatchingIconsUnderTheFirstAndStacksTheRest()
	{
		List<StackIcon> icons = StagingScene.Build("fin,fin,chute,chute,leg").icons;
		Assert.Same(icons[0], icons[1].groupLead);
		Assert.Same(icons[2], icons[3].groupLead);
		Assert.False(icons[4].grouped);
		// Slots step by 0.25 in z: the fin group takes slot 0, the chute group slot 1 and the leg
		// slot 2, which gives 0.5.
		Assert.Equal(new Vector3(0f, 0f, 0.5f), icons[4].homePos);
		Assert.Equal(icons[2].transform.position, icons[3].transform.position);
		Assert.True(icons[4].transform.position == new Vector3(0f, 3.5f, 0f));
		Assert.Contains(Host.Drawn, d => d.kind == "label" && d.text == "1");
	}

	[Fact]
	public void SortGroupsOnlyByTheRuleAndGivesDeadPartsNoSlot()
	{
		StageGroup stage = StagingScene.Build("");
		// The two NONE tanks stay apart; seps 2 and 4 are made counterparts of each other and
		// group, while sep 5 shares the rule but not the link and stays alone.
		List<StackIcon> icons = Icons(stage, ("tank", StackIconGrouping.NONE), ("tank", StackIconGrouping.NONE), ("sep", StackIconGrouping.SYM_COUNTERPARTS), ("dead", StackIconGrouping.NONE), ("sep", StackIconGrouping.SYM_COUNTERPARTS), ("sep", StackIconGrouping.SYM_COUNTERPARTS));
		icons[2].partRef.symmetryCounterparts.Add(icons[4].partRef);
		icons[4].partRef.symmetryCounterparts.Add(icons[2].partRef);
		icons[3].partRef.State = PartStates.DEAD;
		Host.Step();
		stage.Sort();
		Assert.False(icons[1].grouped);
		Assert.Same(icons[2], icons[4].groupLead);
		Assert.False(icons[5].grouped);
		Assert.False(icons[3].gameObject.activeSelf);
		// The dead part gets no slot, so the order is tank, tank, sep group, sep 5, and icon 5
		// lands in slot 3 at 0.75.
		Assert.Equal(new Vector3(0f, 0f, 0.75f), icons[5].homePos);
	}

	[Fact]
	public void AddBelowInsertsAStageAndDeleteTakesOnlyAnEmptyOne()
	{
		StageGroup top = StagingScene.Build("leg");
		top.addBelowButton.SendMessage("OnMouseUpAsButton");
		Assert.Equal(3, Staging.stages.Count);
		Assert.Equal(1, Staging.stages.IndexOf(Staging.stages.Find(s => s.icons.Count == 0 && s.InverseStageIndex == 1)));
		// Of the two delete presses only one removes a stage; the top stage, which holds a leg,
		// stays first, and the indexes renumber to 0 and 1.
		top.deleteButton.SendMessage("OnMouseUpAsButton");
		Staging.stages[2].deleteButton.SendMessage("OnMouseUpAsButton");
		Assert.Equal(new[] { 0, 1 }, Staging.stages.ConvertAll(s => s.InverseStageIndex));
		Assert.Same(top, Staging.stages[0]);
	}

	[Fact]
	public void DraggingAStagePastAnotherReordersThemUnlessTheStackIsLocked()
	{
		StageGroup top = StagingScene.Build("leg");
		Staging.stackLocked = true;
		// While the stack is locked the drag leaves the order alone; unlocked, the same drag moves
		// top below the next stage, and after 0.4 s it has index 1 and sits at y 2.5.
		StagingScene.Drag(top, -2f);
		Assert.Same(top, Staging.stages[0]);
		Staging.stackLocked = false;
		StagingScene.Drag(top, -2f);
		Host.Run(0.4f);
		Assert.Same(top, Staging.stages[1]);
		Assert.Equal(1, top.InverseStageIndex);
		Assert.Equal(new Vector3(0f, 2.5f, 0f), top.transform.position);
	}

	[Fact]
	public void InfoBoxGrowsShowsTextLateAndShrinksAway()
	{
		Host.Reset();
		StagingScene.UI();
		FlightUIModeController ui = new GameObject("ui").AddComponent<FlightUIModeController>();
		StackIconInfoBox box = InfoboxScene.Box();
		box.Expand();
		Host.Run(0.1f);
		// Text appears only once the box has grown: there is none at 0.1 s, but by 0.22 s the
		// length is 2 and three items are drawn; collapsing returns it to 0.5 and hides it.
		Assert.False(box.msgBox.drawText);
		Host.Run(0.12f);
		Assert.Equal(2f, box.length);
		Assert.Equal(3, Host.Drawn.Count);
		box.Collapse();
		Host.Run(0.12f);
		Assert.Equal(0.5f, box.length);
		Assert.False(box.gameObject.activeSelf);
		// In DOCKING mode the box draws nothing and no text appears.
		ui.Mode = FlightUIMode.DOCKING;
		box.Expand();
		Host.Run(0.1f);
		Assert.Empty(Host.Drawn);
		box.Collapse();
		Host.Run(0.3f);
		Assert.False(box.msgBox.drawText);
	}

	private static Vessel Crew(CameraManager.CameraMode mode)
	{
		Vessel vessel = CrewScene.Crew(5, mode);
		// Presses > and runs two steps, so each check reads the second page of portraits.
		Host.Press(">");
		Host.Step();
		Host.Step();
		return vessel;
	}

	[Fact]
	public void CrewPortraitsPageWithTheButtonsAndOnlyShownCrewsSpacesAreActive()
	{
		Vessel vessel = Crew(CameraManager.CameraMode.Flight);
		Assert.Equal(new[] { "<", ">", "crew1", "crew2", "crew3" }, Host.Drawn.FindAll(d => d.kind != "texture").ConvertAll(d => d.text));
		Assert.Equal(new Vector2(1556f, 910f), KerbalGUIManager.ActiveCrew[1].screenPos);
		// Of the five crew parts, only the three on the shown page have active internal models; in
		// IVA mode nothing is drawn and the portrait positions are zero.
		Assert.Equal(new[] { false, true, true, true, false }, vessel.parts.ConvertAll(p => p.internalModel.activeSelf));
		vessel = Crew(CameraManager.CameraMode.IVA);
		Assert.Empty(Host.Drawn);
		Assert.Equal(Vector2.zero, KerbalGUIManager.ActiveCrew[1].screenPos);
	}
}
