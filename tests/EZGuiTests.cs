/*
 * Drives the EZGui-based widgets across simulated frames with Host.Step and Host.Run: a scroll
 * list feeding a slider, the slider's own resizing, the RDScrollbar wrapper, a panel manager's
 * transitions and placement on screen through the GUI camera. Each test builds its objects in code
 * after Host.Reset and reads sizes and positions straight from the components.
 */
using UnityEngine;
using Xunit;

public class EZGuiTests
{
	private static SpriteBase Item(float height)
	{
		SpriteBase item = new GameObject("Item").AddComponent<SpriteBase>();
		item.height = height;
		return item;
	}

	[Fact]
	public void ScrollListShowsNewItemsNextFrameSizesTheKnobAndClears()
	{
		Host.Reset();
		UISlider s = SliderScene.Build(new GameObject("Slider").AddComponent<BrametroSlider>());
		BrametroScrollList list = new GameObject("List").AddComponent<BrametroScrollList>();
		list.slider = s;
		list.viewableArea = new Vector2(200f, 150f);
		Host.Step();
		SpriteBase last = Item(120f);
		list.AddItem(Item(180f));
		list.AddItem(last);
		// Items added in a frame are only laid out on the next step, so the extents read zero here
		// and become 180 plus 120, or 300, after that step.
		Assert.Equal(0f, list.ContentExtents);
		Host.Step();
		Assert.Equal(300f, list.ContentExtents);
		Assert.False(last.gameObject.activeSelf);
		Assert.Equal(100f, s.knobLayers[0].width);
		list.ClearList(true);
		Host.Step();
		Assert.Equal(0f, list.ContentExtents);
		Assert.Equal(0, list.transform.childCount);
	}

	[Fact]
	public void SliderResizesTrackAndKnobWithAFloorOf50AndHidesItWhenAllFits()
	{
		Host.Reset();
		BrametroSlider s = (BrametroSlider)SliderScene.Build(new GameObject("Slider").AddComponent<BrametroSlider>());
		Host.Step();
		s.ResizeScrollbar(400f);
		s.ResizeKnob(1200f, 300f);
		// Knob width is the track length scaled by viewable over content, 400 * 300 / 1200 = 100,
		// and stopKnobFromEdge is half of that.
		Assert.Equal(new float[] { 400f, 400f, 400f, 100f, 100f, 50f }, new float[] { s.width, s.filledLayers[0].width, s.emptyLayers[0].width, s.knobLayers[0].width, s.GetKnob().width, s.stopKnobFromEdge });
		s.Value = 1f;
		// At Value 1 the knob sits half a knob in from the right end: 400 / 2 - 50 = 150.
		Assert.Equal(150f, s.GetKnob().transform.localPosition.x);
		// Content of 10000 would give 400 * 300 / 10000 = 12, which is raised to the floor of 50;
		// content of 200 fits inside 300, so the knob is hidden.
		s.ResizeKnob(10000f, 300f);
		Assert.Equal(50f, s.GetKnob().width);
		s.ResizeKnob(200f, 300f);
		Assert.False(s.knobLayers[0].gameObject.activeSelf);
	}

	[Fact]
	public void RDScrollbarScrollsReadsBackAndForwardsInputUntilRemoved()
	{
		Host.Reset();
		RDScrollbar bar = new GameObject("Bar").AddComponent<RDScrollbar>();
		UISlider s = SliderScene.Build(bar.GetComponent<UISlider>());
		bar.ResizeScrollbar(400f);
		bar.ResizeKnob(1200f, 300f);
		Assert.Equal(50f, s.knobLayers[0].transform.localPosition.x);
		bar.ScrollTo(0.25f);
		// The knob travels from -150 to 150, so a quarter of the way is -150 + 0.25 * 300 = -75,
		// and GetScrollPos reads 0.25 back.
		Assert.Equal(-75f, s.GetKnob().transform.localPosition.x);
		Assert.Equal(0.25f, bar.GetScrollPos(), 4);
		int calls = 0;
		EZInputDelegate count = (ref POINTER_INFO ptr) => calls++;
		POINTER_INFO press = new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.PRESS };
		bar.AddInputDelegate(count);
		s.OnInput(ref press);
		bar.RemoveInputDelegate(count);
		s.OnInput(ref press);
		Assert.Equal(1, calls);
	}

	[Fact]
	public void PanelManagerDeactivatesOthersLateAndSlidesByDirection()
	{
		Host.Reset();
		BrametroPanelManager m = new GameObject("Panels").AddComponent<BrametroPanelManager>();
		m.deactivateAllButInitialAtStart = true;
		UIPanelBase[] p = new UIPanelBase[3];
		for (int i = 0; i < 3; i++)
		{
			p[i] = new GameObject("P" + i).AddComponent<UIPanelBase>();
			p[i].index = i;
			p[i].transform.parent = m.transform;
		}
		m.initialPanel = p[0];
		Host.Step();
		// The other panels are still active after the first step and are switched off only on the
		// second.
		Assert.True(p[2].gameObject.activeSelf);
		Host.Step();
		Assert.False(p[1].gameObject.activeSelf || p[2].gameObject.activeSelf);
		m.BringIn(p[2], UIPanelManager.MENU_DIRECTION.AUTO);
		Host.Step();
		// With AUTO, a panel of higher index comes in on positive x while the current one leaves
		// toward negative x, and a lower index reverses this; RIGHT_OR_DOWN picks the positive
		// side whatever the index.
		Assert.True(p[2].transform.localPosition.x > 0f && p[0].transform.localPosition.x < 0f);
		Host.Run(1f);
		Assert.Equal(new bool[] { false, false, true }, System.Array.ConvertAll(p, x => x.gameObject.activeSelf));
		Assert.Equal(0f, p[2].transform.localPosition.x);
		m.BringIn(p[1], UIPanelManager.MENU_DIRECTION.AUTO);
		Host.Step();
		Assert.True(p[1].transform.localPosition.x < 0f && p[2].transform.localPosition.x > 0f);
		m.BringIn(p[0], UIPanelManager.MENU_DIRECTION.RIGHT_OR_DOWN);
		Host.Step();
		Assert.True(p[0].transform.localPosition.x > 0f);
	}

	[Fact]
	public void PlacementTakesTheGUICameraAndPlacesItsRelativeObjectFirst()
	{
		Host.Reset();
		new GameObject("Main").AddComponent<Camera>().tag = "MainCamera";
		Camera gui = new GameObject("GUICameraUI").AddComponent<Camera>();
		gui.transform.position = new Vector3(100f, 0f, 0f);
		BrametroEZScreenPlacement a = new GameObject("A").AddComponent<BrametroEZScreenPlacement>();
		BrametroEZScreenPlacement b = new GameObject("B").AddComponent<BrametroEZScreenPlacement>();
		b.relativeObject = a.transform;
		b.screenPos = new Vector3(54f, 0f, 0f);
		a.screenPos = new Vector3(960f, -540f, 0f);
		// Only b is repositioned, yet a also ends up placed, on the camera at screen position
		// (960, -540), and b's 54 pixel offset lands 0.5 units to a's right.
		b.Reposition();
		Assert.Same(gui, b.renderCamera);
		Assert.Equal(new Vector3(100f, 0f, 0f), a.transform.position);
		Assert.Equal(new Vector3(100.5f, 0f, 0f), b.transform.position);
		// Once the GUI camera is destroyed, the next Reposition uses the camera tagged MainCamera.
		Object.Destroy(gui.gameObject);
		Host.Step();
		b.Reposition();
		Assert.Equal("Main", b.renderCamera.name);
	}
}
