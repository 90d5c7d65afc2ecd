/*
 * Shows a draggable debug window for the CameraFX component on the same object, for tuning a
 * pending wobble effect, adding it to the controller's FX list, and viewing or removing the
 * effects already there. Start caches the enum names and values and builds the first pending
 * wobble. OnGUI then draws the window on each GUI event: the creation panel first, then one widget
 * per effect inside a scroll view. The pending wobble is edited in place, and a fresh one replaces
 * it as soon as it is added.
 */
using System;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(FlightCamera))]
public class CameraFXTester : MonoBehaviour
{
  [Serializable]
  public enum FXModuleType
  {
    Unspecified, 
    Wobble
  }

  CameraFX fxController;
  int windowId;
  Rect windowButtonPos;
  Rect windowPos;
  Vector2 scrollPos;

  public FXModuleType fxModType = FXModuleType.Unspecified;
  CameraFXModules.Wobble fxWobbleCreationPanel;

  /// <summary>
  /// wobbleModesStrs and wobbleModes are parallel arrays, both in enum declaration order, so index
  /// i gives a flag's name and its value.
  /// </summary>
  string[] wobbleModesStrs;
  CameraFXModules.WobbleModes[] wobbleModes;
  CameraFXModules.WobbleModes wobbleModeMask;

  string[] viewsStrs;
  CameraFXModules.Views[] views;
  CameraFXModules.Views viewsMask;

  void Start()
  {
    fxController = GetComponent<CameraFX>();
    windowId = GetInstanceID();
    // Puts the window 10 px from the left, with its bottom edge 10 px above the screen bottom: on
    // a 1080 px high screen, y = 1080 - 10 - 600 = 470.
    windowPos = new Rect(10f, Screen.height - 10f - 600f, 400f, 600f);

    fxModType = FXModuleType.Unspecified;
    wobbleModesStrs = Enum.GetNames(typeof(CameraFXModules.WobbleModes));
    wobbleModes = Enum.GetValues(typeof(CameraFXModules.WobbleModes)).Cast<CameraFXModules.WobbleModes>().ToArray();
    viewsStrs = Enum.GetNames(typeof(CameraFXModules.Views));
    views = Enum.GetValues(typeof(CameraFXModules.Views)).Cast<CameraFXModules.Views>().ToArray();

    // Gives a whole number from 0 to 1000000, used both as the name suffix and as the wobble's
    // seed.
    float seed = Mathf.Round(UnityEngine.Random.value * 1000000f);
    // Casting -1 to a flags enum sets every bit, so a new wobble starts with all modes and all
    // views selected.
    fxWobbleCreationPanel = new CameraFXModules.Wobble("wobble" + seed.ToString(), 1f, 1f, (CameraFXModules.WobbleModes)(-1), (CameraFXModules.Views)(-1), seed, 1f, 1f);
  }

  void OnGUI()
  {
    windowButtonPos = GUILayout.Window(windowId, windowPos, DrawWindow, "Camera FX Tester");
    // Only the position is copied back from the returned rect, so dragging moves the window while
    // the requested 400x600 size is kept.
    windowPos.x = windowButtonPos.x;
    windowPos.y = windowButtonPos.y;
  }

  void DrawWindow(int id)
  {
    if (fxController != null)
    {
      if (fxController.enabled)
      {
        DrawWobbleFXCreationPanel(fxWobbleCreationPanel);
        scrollPos = GUILayout.BeginScrollView(scrollPos, GUILayout.ExpandHeight(true));
        // RemoveFX shifts later entries down by one, so i is stepped back to draw the entry that
        // moved into the freed slot.
        for (int i = 0; i < fxController.FX.Count; i++)
        {
          if (DrawFXWidget(fxController.FX[i]))
            --i; // element was removed
        }
        GUILayout.EndScrollView();
      }
      else GUILayout.Label("CameraFX Component Disabled", new GUILayoutOption[0]);
    }
    else GUILayout.Label("No CameraFX Component", new GUILayoutOption[0]);
    // Called last with no rect, so the whole window can be dragged and the controls drawn above
    // get their events first.
    GUI.DragWindow();
  }

  void DrawUnspecCreationPanel()
  {

  }

  void DrawUnspecFXWidget()
  {

  }

  void DrawWobbleFXCreationPanel(CameraFXModules.Wobble wobbleFX)
  {
    wobbleFX.amplitude = GUIUtil.LabelHorizontalSlider("Amplitude:", wobbleFX.amplitude, 0.01f, 10f, "0.000", new GUILayoutOption[] { GUILayout.Width(180f) });
    wobbleFX.frequency = GUIUtil.LabelHorizontalSlider("Frequency:", wobbleFX.frequency, 0.01f, 10f, "0.000", new GUILayoutOption[] { GUILayout.Width(180f) });
    // Uses the same 0 to 1000000 range as the random seed from Start, shown with no decimals.
    wobbleFX.seed = GUIUtil.LabelHorizontalSlider("Seed:", wobbleFX.seed, 0f, 1000000f, "0", new GUILayoutOption[] { GUILayout.Width(80f) });

    GUILayout.Label("FX Attributes:");
    // The lambdas map an index to a flag value and its name, and convert between the enum and int
    // for the bit operations.
    wobbleFX.modes = GUIUtil.EnumFlagField<CameraFXModules.WobbleModes>("FX Attributes:", wobbleFX.modes, wobbleModesStrs.Count(), 4, 
                                       (int i) => wobbleModes[i], 
                                       (int i) => wobbleModesStrs[i],
                                       (t) => (int)t,
                                       (i) => (CameraFXModules.WobbleModes)i);
    GUILayout.Space(15f);
    wobbleFX.views = GUIUtil.EnumFlagField<CameraFXModules.Views>("Views:", wobbleFX.views, viewsStrs.Count(), 4, 
                                     (int i) => views[i], 
                                     (int i) => viewsStrs[i],
                                     (t) => (int)t,
                                     (i) => (CameraFXModules.Views)i);

    GUILayout.BeginHorizontal();
    GUILayout.FlexibleSpace();
    if (GUILayout.Button("Add FX"))
    {
      // The pending instance itself goes into the list, so it is replaced straight away and later
      // panel edits do not reach the added effect.
      fxController.FX.AddFX(fxWobbleCreationPanel);
      float seed = Mathf.Round(UnityEngine.Random.value * 1000000f);
      fxWobbleCreationPanel = new CameraFXModules.Wobble("wobble" + seed.ToString(), 1f, 1f, (CameraFXModules.WobbleModes)(-1), (CameraFXModules.Views)(-1), seed, 1f, 1f);
    }
    GUILayout.EndHorizontal();
  }

  /// <summary>
  /// Draws one row with a widget for the module's type and a Remove button, and reports any removal
  /// so the caller's loop can adjust its index.
  /// </summary>
  bool DrawFXWidget(CameraFXModules.CameraFXModule fxModule) // returns true if it resulted in removing an element
  {
    bool removed = false;
    GUILayout.BeginHorizontal();
    if (fxModule is CameraFXModules.Wobble) DrawWobbleWidget(fxModule as CameraFXModules.Wobble);
    else if (fxModule is CameraFXModules.Fade) DrawFadeWidget(fxModule as CameraFXModules.Fade);
    else GUILayout.Box(fxModule.GetModuleID() + " : " + fxModule.GetType().Name + " FX Module", new GUILayoutOption[0]);
    if (GUILayout.Button("Remove FX"))
    {
      fxController.FX.RemoveFX(fxModule);
      removed = true;
    }
    GUILayout.EndHorizontal();
    return removed;
  }

  void DrawWobbleWidget(CameraFXModules.Wobble wobbleFX)
  {
    GUILayout.BeginVertical(new GUILayoutOption[0]);
    // GUI.skin is shared by all GUI drawing, so the box's bottom overflow is raised to 32 only
    // while this box is drawn, letting its background reach behind the sliders below, and is then
    // restored.
    int oldVert = GUI.skin.box.overflow.bottom;
    GUI.skin.box.overflow.bottom = 32;
    GUILayout.Box(wobbleFX.GetModuleID() + " : Seed:" + wobbleFX.seed.ToString("0") + string.Empty, new GUILayoutOption[] { });
    GUI.skin.box.overflow.bottom = oldVert;
    GUILayout.BeginHorizontal();

    GUILayout.BeginVertical();
    GUILayout.Label("Amplitude:" + wobbleFX.amplitude.ToString("0.000"));
    wobbleFX.amplitude = GUILayout.HorizontalSlider(wobbleFX.amplitude, 0.01f, 10f, new GUILayoutOption[] { GUILayout.Width(180f) });
    GUILayout.EndVertical();

    GUILayout.BeginVertical();
    GUILayout.Label("Frequency:" + wobbleFX.frequency.ToString("0.000"));
    wobbleFX.frequency = GUILayout.HorizontalSlider(wobbleFX.frequency, 0.01f, 10f, new GUILayoutOption[] { GUILayout.Width(180f) });
    GUILayout.EndVertical();

    GUILayout.EndHorizontal();
    GUILayout.EndVertical();
  }

  void DrawFadeWidget(CameraFXModules.Fade fadeFX)
  {
    GUILayout.Box(fadeFX.GetModuleID() + " : Dur:" + fadeFX.duration.ToString("0.000") + ", T0:" + fadeFX.T.ToString("0.000") + ", FXScale:" + fadeFX.fxScale.ToString("0.000") + ", Falloff:" + fadeFX.falloff.ToString("0.000") + ", StartT:" + fadeFX.T0.ToString("0.000"), new GUILayoutOption[] { });
  }
}
