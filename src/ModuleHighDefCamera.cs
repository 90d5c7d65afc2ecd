/*
 * Part module that toggles a scanner dialog for its vessel and tracks whether it is enabled.
 * Disabling closes the dialog only when no ModuleHighDefCamera on the vessel is still enabled.
 * Destruction in the flight scene runs that same disable path.
 */
using System;
using UniLinq;
using UnityEngine;
using KSP.UI.Screens;
using KSP.UI.Dialogs;

public class ModuleHighDefCamera : PartModule, IAnimatedModule
{
  [KSPEvent(guiActiveUnfocused = false, externalToEVAOnly = false, unfocusedRange = 3f, active = true, guiName = "Toggle scanner GUI", guiActiveEditor = false, guiActive = true)]
  public void ToggleGui()
  {
    if (NBSDialog.isDisplaying)
      NBSDialog.Close();
    else
    {
      NBSDialog.Display(this.vessel);
      // The map position is reset after each Display, so a reopened dialog starts from a reset
      // map.
      NBSDialog.ResetMapPosition();
    }
  }

  public void EnableModule()
  {
    this.isEnabled = true;
  }

  public void DisableModule()
  {
    this.isEnabled = false;
    if (!this.NoScannersAreEnabled())
      return;
    if (NBSDialog.isDisplaying)
      NBSDialog.Close();
  }

  private bool NoScannersAreEnabled()
  {
    // With no vessel, only this module's own flag is checked.
    if (this.vessel == null)
      return !this.isEnabled;
    return this.vessel.FindPartModulesImplementing<ModuleHighDefCamera>().All(m => !m.isEnabled);
  }

  public bool ModuleIsActive()
  {
    return this.isEnabled;
  }

  public bool IsSituationValid()
  {
    // A body without a biome map is rejected, and a five-second message is posted at the top
    // center of the screen.
    if (this.vessel.mainBody.BiomeMap == null)
    {
      string message = String.Format("#autoLOC_SCAN_Scan_NoBiomes", this.vessel.mainBody.bodyName);
      ScreenMessages.PostScreenMessage(message, 5f, ScreenMessageStyle.UPPER_CENTER);
      return false;
    }
    return true;
  }

  public void OnDestroy()
  {
    // Outside the flight scene, destroying the module leaves the dialog alone.
    if (!HighLogic.LoadedSceneIsFlight)
      return;
    this.DisableModule();
  }
}
