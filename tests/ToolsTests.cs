/*
 * Covers the camera FX tester window, how the highlighting renderer responds to settings and scene
 * changes, and the overlay switches of the R&D debug window, all driven through Host presses and
 * steps.
 */
using System.Linq;
using HighlightingSystem;
using KSP.UI.Screens;
using UnityEngine;
using Xunit;

public class ToolsTests
{
	private static bool Drew(string text)
	{
		return Host.Drawn.Any(d => d.text == text);
	}

	[Fact]
	public void AddFXHandsOverTunedWobbleThatShakesCameraUntilRemoved()
	{
		Host.Reset();
		GameObject cam = new GameObject("FlightCamera");
		CameraFX fx = cam.AddComponent<CameraFX>();
		CameraFXTester tester = cam.AddComponent<CameraFXTester>();
		Host.Step();
		CameraFXModules.Wobble panel = (CameraFXModules.Wobble)Flight.Get(tester, "fxWobbleCreationPanel");
		panel.amplitude = 3f;
		Host.Press("Add FX");
		Host.Run(0.5f);
		// Add FX hands the tuned wobble panel itself to CameraFX and gives the tester a new panel;
		// the camera moves while the effect runs and is back at zero after Remove FX.
		Assert.Same(panel, fx.FX.Single());
		Assert.NotSame(panel, Flight.Get(tester, "fxWobbleCreationPanel"));
		Assert.NotEqual(Vector3.zero, cam.transform.position);
		Host.Press("Remove FX");
		Host.Run(0.04f);
		Assert.Empty(fx.FX);
		Assert.Equal(Vector3.zero, cam.transform.position);
	}

	[Theory]
	[InlineData(false, "No CameraFX Component")]
	[InlineData(true, "CameraFX Component Disabled")]
	public void TesterWindowSaysWhenCameraFXIsMissingOrDisabled(bool present, string text)
	{
		Host.Reset();
		GameObject cam = new GameObject("FlightCamera");
		if (present)
			cam.AddComponent<CameraFX>().enabled = false;
		cam.AddComponent<CameraFXTester>();
		Host.Step();
		// When CameraFX is missing or disabled, the window shows the matching message in place of
		// the Add FX button.
		Assert.True(Drew(text));
		Assert.False(Drew("Add FX"));
	}

	[Fact]
	public void HighlightingFollowsSupportAndSettingOnApplyAndSceneLoad()
	{
		Host.Reset();
		HighLogic.LoadedScene = GameScenes.EDITOR;
		GameSettings.EDGE_HIGHLIGHTING_PPFX = true;
		HighlightingRenderer renderer = HighlightScene.Driven();
		Host.Step();
		Assert.True(renderer.enabled);
		GameSettings.EDGE_HIGHLIGHTING_PPFX = false;
		// ApplySettings turns the renderer off at once, and a scene load with IsSupported false
		// keeps it off although the setting is back on.
		GameSettings.ApplySettings();
		Assert.False(renderer.enabled);
		GameSettings.EDGE_HIGHLIGHTING_PPFX = true;
		renderer.IsSupported = false;
		HighLogic.LoadScene(GameScenes.FLIGHT);
		Assert.False(renderer.enabled);
	}

	[Theory]
	[InlineData(GameScenes.FLIGHT, false)]
	[InlineData(GameScenes.EDITOR, true)]
	public void OutsideEditorRendererIsSetAgainAFrameLater(GameScenes scene, bool enabledAfter)
	{
		Host.Reset();
		HighLogic.LoadedScene = scene;
		GameSettings.EDGE_HIGHLIGHTING_PPFX = true;
		HighlightingRenderer renderer = HighlightScene.Driven();
		Host.Step();
		GameSettings.EDGE_HIGHLIGHTING_PPFX = false;
		Assert.True(renderer.enabled);
		Host.Step();
		// The setting is changed after the first step; outside the editor the next step applies
		// it, while in the editor the renderer stays on.
		Assert.Equal(enabledAfter, renderer.enabled);
	}

	[Fact]
	public void DebugWindowSwitchesTreeOverlaysAndClosingTurnsThemOff()
	{
		Host.Reset();
		RDTechTree tree = RnDScene.Tree();
		GameObject screen = new GameObject("RnDScreen");
		screen.AddComponent<RnDDebugUtilHost>().techTree = tree;
		Host.Step();
		Drawn window = Host.Drawn.Single(d => d.kind == "window");
		Assert.Equal(new Rect(10f, 780f, 380f, 300f), window.rect);
		Assert.False(Drew("basicRocketry"));
		Host.Press("TechIDs");
		Host.Press("Links");
		Host.Step();
		// The overlay buttons combine their flags with a bitwise or, and destroying the screen
		// clears every flag within the next frame.
		Assert.Equal(RDTechTree.Overlays.TechIDs | RDTechTree.Overlays.Links, tree.overlays);
		Assert.True(Drew("basicRocketry"));
		Assert.Single(Host.Drawn, d => d.kind == "ray");
		Object.Destroy(screen);
		Host.Run(0.04f);
		Assert.Equal((RDTechTree.Overlays)0, tree.overlays);
		Assert.False(Drew("basicRocketry"));
	}
}
