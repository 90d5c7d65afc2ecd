/*
 * Checks the scanner module's dialog and its situation check on a probe that carries two scanners.
 * Scanners resets the scene, closes any NBSDialog still open from an earlier test and builds the
 * vessel, whose body has a biome map or none.
 */
using KSP.UI.Dialogs;
using KSP.UI.Screens;
using UnityEngine;
using Xunit;

public class ScannerTests
{
	private static ModuleHighDefCamera[] Scanners(bool biomeMap)
	{
		Host.Reset();
		HighLogic.LoadedScene = GameScenes.FLIGHT;
		if (NBSDialog.isDisplaying)
		{
			NBSDialog.Close();
		}
		new GameObject("Messages").AddComponent<ScreenMessages>();
		Vessel vessel = new GameObject("Probe").AddComponent<Vessel>();
		vessel.mainBody = new GameObject("Lumo").AddComponent<CelestialBody>();
		vessel.mainBody.BiomeMap = biomeMap ? new Texture2D(2, 1) : null;
		ModuleHighDefCamera[] scanners = new ModuleHighDefCamera[2];
		for (int i = 0; i < 2; i++)
		{
			Part part = new GameObject("Part").AddComponent<Part>();
			part.vessel = vessel;
			vessel.parts.Add(part);
			scanners[i] = part.gameObject.AddComponent<ModuleHighDefCamera>();
		}
		return scanners;
	}

	[Fact]
	public void TogglingTheScannerGuiOpensTheVesselsWindowAndClosesIt()
	{
		ModuleHighDefCamera[] scanners = Scanners(true);
		scanners[0].Events["ToggleGui"].Invoke();
		Host.Step();
		Assert.True(NBSDialog.isDisplaying);
		Assert.Contains(Host.Drawn, d => d.kind == "window" && d.text == "Scanner: Probe");
		// Toggling from the second scanner closes the window the first one opened, so both modules
		// drive one window per vessel.
		scanners[1].Events["ToggleGui"].Invoke();
		Host.Step();
		Assert.False(NBSDialog.isDisplaying);
		Assert.Empty(Host.Drawn);
	}

	[Fact]
	public void DisablingScannersClosesTheWindowOnlyWithTheLast()
	{
		ModuleHighDefCamera[] scanners = Scanners(true);
		scanners[0].ToggleGui();
		scanners[0].DisableModule();
		// The window stays open while any scanner is still enabled and closes only when the last
		// one is disabled.
		Assert.True(NBSDialog.isDisplaying);
		scanners[1].DisableModule();
		Assert.False(NBSDialog.isDisplaying);
		Assert.False(scanners[1].ModuleIsActive());
	}

	[Fact]
	public void TheSituationIsValidOnlyOverABodyWithABiomeMapElseAMessageShowsForFiveSeconds()
	{
		Assert.True(Scanners(true)[0].IsSituationValid());
		Assert.False(Scanners(false)[0].IsSituationValid());
		// Without a biome map the check fails and a single label appears for five seconds: it is
		// still drawn at 4.9 s and gone by 5.1 s.
		Host.Run(4.9f);
		Drawn label = Assert.Single(Host.Drawn);
		Assert.Equal("#autoLOC_SCAN_Scan_NoBiomes", label.text);
		Assert.Equal(660f, label.rect.x);
		Host.Run(0.2f);
		Assert.Empty(Host.Drawn);
	}
}
