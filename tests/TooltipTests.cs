/*
 * Tests the tooltip controllers: text tooltips shown on hover and placed by their anchor, removal
 * on move-off, drag or a destroy request, dynamic tooltips that wait for text, and the fields the
 * crew tooltip fills only in career mode. Text builds a controller with a given title and moves
 * the pointer to (400, 300) to show it, and Background reads the shown tooltip's rect.
 */
using System;
using System.Collections;
using System.Reflection;
using Tooltips;
using UnityEngine;
using Xunit;
using E = POINTER_INFO.INPUT_EVENT;

public class TooltipTests
{
	private static TooltipScene.Probe Text(string title)
	{
		Host.Reset();
		// A new EventVoid keeps listeners from earlier tests out of the handler list checked
		// below.
		GameEvents.onTooltipDestroyRequested = new EventVoid();
		TooltipScene.Probe p = TooltipScene.Control<TooltipController_Text>(TooltipScene.TextPrefab, 0f);
		p.GetComponent<TooltipController_Text>().title = title;
		p.GetComponent<TooltipController_Text>().text = "abcd";
		p.GetComponent<TooltipController>().anchorPosition = TooltipController.AnchorPos.TopLeft;
		TooltipScene.Point(p, E.MOVE, 400f, 300f);
		return p;
	}

	[Theory]
	[InlineData("Go", "Go")]
	[InlineData("", "Hint")]
	public void HoverFillsSizesAndPlacesTheTooltipAndFollowsThePointer(string title, string shown)
	{
		TooltipScene.Probe p = Text(title);
		Tooltip_Text t = p.shown.GetComponent<Tooltip_Text>();
		Assert.Equal(shown, t.title.Text);
		Assert.Equal("abcd", t.text.Text);
		Assert.Equal(LayerMask.NameToLayer("UI"), t.text.gameObject.layer);
		// Text 32x36 plus 5 a side plus the sprite's 4+4 borders; its top left at the pointer.
		Assert.Equal(new Rect(425f, 273f, 50f, 54f), TooltipScene.Background(p));
		TooltipScene.Point(p, E.MOVE, 430f, 310f);
		// Moving the pointer by (30, 10) moves the tooltip by the same amount.
		Assert.Equal(new Rect(455f, 283f, 50f, 54f), TooltipScene.Background(p));
	}

	private static IEnumerable DestroyRequestHandlers()
	{
		// Reads the private handlers field of EventVoid by reflection, so the tests can check that
		// the tooltip removed its listener.
		return (IEnumerable)typeof(EventVoid).GetField("handlers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameEvents.onTooltipDestroyRequested);
	}

	[Theory]
	[InlineData(E.MOVE_OFF)]
	[InlineData(E.DRAG)]
	[InlineData(null)]
	public void MovingOffADragOrADestroyRequestRemovesItAndItsListenerAndTheNextMoveShowsItAgain(E? evt)
	{
		TooltipScene.Probe p = Text("Go");
		GameObject first = p.shown;
		// A null evt means the destroy request is fired in place of a pointer event.
		if (evt == null)
		{
			GameEvents.onTooltipDestroyRequested.Fire();
		}
		else
		{
			TooltipScene.Point(p, evt.Value, 400f, 300f);
		}
		Assert.False(first);
		Assert.Empty(DestroyRequestHandlers());
		TooltipScene.Point(p, E.MOVE, 400f, 300f);
		Assert.True(p.shown);
		// Destroying the controller itself also removes its listener, one step later.
		UnityEngine.Object.Destroy(p.GetComponent<TooltipController>());
		Host.Step();
		Assert.Empty(DestroyRequestHandlers());
	}

	[Theory]
	[InlineData(true, TooltipController.AnchorPos.BottomRight, 1400f)]
	[InlineData(false, TooltipController.AnchorPos.BottomLeft, 520f)]
	public void DynamicShowsOnlyOnceTextIsSetAnchoredByItsSide(bool right, TooltipController.AnchorPos anchor, float centre)
	{
		Host.Reset();
		TooltipScene.Probe p = TooltipScene.Control<TooltipController_Dynamic>(TooltipScene.TextPrefab, right ? 480f : -480f);
		TooltipScene.Point(p, E.MOVE, right ? 1440f : 480f, 540f);
		// A pointer move alone shows nothing until SetText supplies text; the anchor then follows
		// the side of the screen where the control sits, offset by 480 or -480.
		Assert.False(p.shown);
		p.GetComponent<TooltipController_Dynamic>().SetText(string.Empty, "abcd");
		TooltipScene.Point(p, E.MOVE, right ? 1440f : 480f, 540f);
		Assert.Equal(anchor, p.GetComponent<TooltipController>().anchorPosition);
		Assert.Equal(new Rect(centre, 572f, 50f, 54f), TooltipScene.Background(p));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void CrewFillsNameSlidersAndBadassAndExperienceOnlyInCareer(bool career)
	{
		Host.Reset();
		HighLogic.CurrentGame = new Game { Mode = career ? Game.Modes.CAREER : Game.Modes.SANDBOX };
		TooltipScene.Probe p = TooltipScene.Control<Tooltip_Crew_Setup>(TooltipScene.CrewPrefab, 0f);
		ProtoCrewMember pcm = new ProtoCrewMember { name = "Val", courage = 0.75f, stupidity = 0.25f, isBadass = true, experience = 3f };
		pcm.experienceTrait = new ExperienceTrait { Title = "Pilot", Description = "Flies.", effects = new[] { "SAS" } };
		pcm.careerLog.Add("Orbit Home");
		p.GetComponent<Tooltip_Crew_Setup>().Crew = pcm;
		TooltipScene.Point(p, E.MOVE, 960f, 540f);
		Tooltip_Crew t = p.shown.GetComponent<Tooltip_Crew>();
		Assert.Equal(new object[] { "Val", 0.75f, 0.25f, 1 }, new object[] { t.textName.Text, t.courage.Value, t.stupidity.Value, t.badass.StateNum });
		// Only in career mode is one experience level shown and the trait, slider and description
		// visible; the description joins the trait description, its effects and the career log.
		Assert.Equal(career ? 1 : -1, Array.FindIndex(t.xpLevels, l => l.activeSelf));
		Assert.Equal(new[] { career, career, career }, new[] { t.xpTrait.gameObject.activeSelf, t.xpSlider.gameObject.activeSelf, t.xpDescription.gameObject.activeSelf });
		if (career)
		{
			Assert.Equal("Pilot", t.xpTrait.Text);
			Assert.Equal(0.5f, t.xpSlider.Value);
			Assert.Equal("Flies.\n\nGameplay Effects:\nSAS\n\nExperience Log:\nOrbit Home", t.xpDescription.Text);
		}
	}
}
