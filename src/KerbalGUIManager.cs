/*
 * Singleton that sets screen positions for the active crew's portraits, using a static list filled
 * through AddActiveCrew and RemoveActiveCrew. Depending on useDrawQueue, drawGUI runs either from
 * OnGUI or from the post-draw queue. It places up to three portraits to the left of screenAnchor
 * and adds < and > paging buttons when there are more than three crew. The static reSortList flag
 * is set by list changes, vessel modifications, paging and the Map, IVA and Internal camera modes.
 * When set, the next draw clamps startIndex and gives the active vessel the parts that hold the
 * shown crew.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class KerbalGUIManager : MonoBehaviour
{
    public static GUIStyle CrewNameTextStyle
    {
        get
        {
            // These static accessors read through Instance, so they need a live instance that has
            // passed Awake.
            return KerbalGUIManager.Instance.crewNameTextStyle;
        }
    }

    public static Material PortraitRenderMaterial
    {
        get
        {
            return KerbalGUIManager.Instance.portraitRenderMaterial;
        }
    }

    public static void AddActiveCrew(Kerbal k)
    {
        KerbalGUIManager.ActiveCrew.Add(k);
        // Marking the list dirty makes the next drawGUI recompute which parts' internal spaces to
        // pass to the vessel.
        KerbalGUIManager.reSortList = true;
    }

    public static void RemoveActiveCrew(Kerbal k)
    {
        KerbalGUIManager.ActiveCrew.Remove(k);
        KerbalGUIManager.reSortList = true;
    }

    public static void PrintActiveCrew()
    {
        foreach (Kerbal kerbal in KerbalGUIManager.ActiveCrew)
        {
            Debug.Log(kerbal.name + " is active crewmember");
        }
    }

    private void Awake()
    {
        if (KerbalGUIManager.Instance)
        {
            // A second instance destroys only its own component and leaves the existing Instance
            // in place.
            UnityEngine.Object.Destroy(this);
            return;
        }
        KerbalGUIManager.Instance = this;
    }

    private void Start()
    {
        if (KerbalGUIManager.Instance == null)
        {
            return;
        }
        if (this.useDrawQueue)
        {
            RenderingManager.AddToPostDrawQueue(1, new Callback(this.drawGUI));
        }
        // Sizes are scaled once at Start by the pixel ratio; a ratio of 2 turns AvatarSize 90 into
        // 180 and AvatarSpacing 8 into 16.
        this.AvatarSpacing *= ScreenSafeUI.PixelRatio;
        this.AvatarSize *= ScreenSafeUI.PixelRatio;
        this.AvatarTextSize *= ScreenSafeUI.PixelRatio;
        // The scaled font size is truncated to an int.
        this.crewNameTextStyle.fontSize = (int)(this.crewNameTextStyle.fontSize * ScreenSafeUI.PixelRatio);
        GameEvents.onVesselWasModified.Add(new EventData<Vessel>.OnEvent(this.OnVesselChange));
        KerbalGUIManager.reSortList = true;
    }

    private void OnDestroy()
    {
        if (KerbalGUIManager.Instance == null)
        {
            return;
        }
        if (this.useDrawQueue)
        {
            RenderingManager.RemoveFromPostDrawQueue(1, new Callback(this.drawGUI));
        }
        GameEvents.onVesselWasModified.Remove(new EventData<Vessel>.OnEvent(this.OnVesselChange));
    }

    private void OnGUI()
    {
        if (KerbalGUIManager.Instance == null)
        {
            return;
        }
        if (this.useDrawQueue)
        {
            return;
        }
        this.drawGUI();
    }

    private void drawGUI()
    {
        if (!FlightGlobals.ready)
        {
            return;
        }
        if (KerbalGUIManager.ActiveCrew.Count == 0)
        {
            return;
        }
        switch (CameraManager.Instance.currentCameraMode)
        {
            // Nothing is drawn in these views; the flag is set so the layout and internal spaces
            // are refreshed on return to a flight view.
            case CameraManager.CameraMode.Map:
            case CameraManager.CameraMode.IVA:
            case CameraManager.CameraMode.Internal:
                KerbalGUIManager.reSortList = true;
                return;
        }
        Vector2 anchorPos = ScreenSafeUI.referenceCam.WorldToScreenPoint(this.screenAnchor.position);
        // WorldToScreenPoint measures y from the bottom while GUI rects measure from the top, so y
        // is flipped.
        anchorPos = new Vector2(anchorPos.x, Screen.height - anchorPos.y);
        if (KerbalGUIManager.ActiveCrew.Count == 1)
        {
            // Slot n counted from the right sits at anchor x minus n times (spacing + size). With
            // spacing 8 and size 90, the slots are at x-98, x-196 and x-294, all at y minus 98
            // minus the text size.
            KerbalGUIManager.ActiveCrew[0].screenPos = new Vector2(anchorPos.x - this.AvatarSpacing - this.AvatarSize, anchorPos.y - this.AvatarSpacing - this.AvatarSize - this.AvatarTextSize);
        }
        else if (KerbalGUIManager.ActiveCrew.Count == 2)
        {
            KerbalGUIManager.ActiveCrew[0].screenPos = new Vector2(anchorPos.x - this.AvatarSpacing - this.AvatarSize, anchorPos.y - this.AvatarSpacing - this.AvatarSize - this.AvatarTextSize);
            KerbalGUIManager.ActiveCrew[1].screenPos = new Vector2(anchorPos.x - this.AvatarSpacing * 2f - this.AvatarSize * 2f, anchorPos.y - this.AvatarSpacing - this.AvatarSize - this.AvatarTextSize);
        }
        else if (KerbalGUIManager.ActiveCrew.Count == 3)
        {
            // With three crew, index 0 takes the middle slot, index 1 the leftmost slot and index
            // 2 the rightmost slot.
            KerbalGUIManager.ActiveCrew[0].screenPos = new Vector2(anchorPos.x - this.AvatarSpacing * 2f - this.AvatarSize * 2f, anchorPos.y - this.AvatarSpacing - this.AvatarSize - this.AvatarTextSize);
            KerbalGUIManager.ActiveCrew[1].screenPos = new Vector2(anchorPos.x - this.AvatarSpacing * 3f - this.AvatarSize * 3f, anchorPos.y - this.AvatarSpacing - this.AvatarSize - this.AvatarTextSize);
            KerbalGUIManager.ActiveCrew[2].screenPos = new Vector2(anchorPos.x - this.AvatarSpacing - this.AvatarSize, anchorPos.y - this.AvatarSpacing - this.AvatarSize - this.AvatarTextSize);
        }
        else
        {
            // With four or more crew, a three-portrait window starts at startIndex and is shifted
            // left by one button plus spacing to leave room for the > button. With 5 crew the
            // clamp keeps startIndex in 0..2.
            this.startIndex = Mathf.Clamp(this.startIndex, 0, KerbalGUIManager.ActiveCrew.Count - 3);
            // The && short-circuits, so the < button is drawn only when an earlier window exists;
            // the same holds for > at the end.
            if (this.startIndex > 0 && GUI.Button(new Rect(anchorPos.x - this.AvatarSpacing * 3f - this.AvatarSize * 3f - this.buttonSpacing * 2f - this.buttonWidth * 2f, anchorPos.y - this.AvatarSpacing - this.AvatarSize * 0.5f - this.AvatarTextSize - this.buttonHeight * 0.5f, this.buttonWidth, this.buttonHeight), "<", HighLogic.Skin.button))
            {
                this.startIndex--;
                KerbalGUIManager.reSortList = true;
            }
            KerbalGUIManager.ActiveCrew[this.startIndex].screenPos = new Vector2(anchorPos.x - this.AvatarSpacing * 3f - this.AvatarSize * 3f - this.buttonSpacing - this.buttonWidth, anchorPos.y - this.AvatarSpacing - this.AvatarSize - this.AvatarTextSize);
            KerbalGUIManager.ActiveCrew[this.startIndex + 1].screenPos = new Vector2(anchorPos.x - this.AvatarSpacing * 2f - this.AvatarSize * 2f - this.buttonSpacing - this.buttonWidth, anchorPos.y - this.AvatarSpacing - this.AvatarSize - this.AvatarTextSize);
            KerbalGUIManager.ActiveCrew[this.startIndex + 2].screenPos = new Vector2(anchorPos.x - this.AvatarSpacing - this.AvatarSize - this.buttonSpacing - this.buttonWidth, anchorPos.y - this.AvatarSpacing - this.AvatarSize - this.AvatarTextSize);
            if (this.startIndex < KerbalGUIManager.ActiveCrew.Count - 3 && GUI.Button(new Rect(anchorPos.x - this.buttonSpacing - this.buttonWidth, anchorPos.y - this.AvatarSpacing - this.AvatarSize * 0.5f - this.AvatarTextSize - this.buttonHeight * 0.5f, this.buttonWidth, this.buttonHeight), ">", HighLogic.Skin.button))
            {
                this.startIndex++;
                KerbalGUIManager.reSortList = true;
            }
        }
        if (KerbalGUIManager.reSortList)
        {
            // With fewer than four crew the window always starts at 0.
            if (KerbalGUIManager.ActiveCrew.Count < 4)
            {
                this.startIndex = 0;
            }
            else
            {
                // For four or more crew this equals min(startIndex, Count-3); for example,
                // startIndex 4 with 5 crew gives min(7,5)-3 = 2.
                this.startIndex = Mathf.Min(this.startIndex + 3, KerbalGUIManager.ActiveCrew.Count) - 3;
            }
            // The parts holding the shown crew, each listed once through AddUnique, are passed to
            // SetActiveInternalSpaces on the active vessel.
            List<Part> crewParts = new List<Part>();
            for (int i = this.startIndex; i < Mathf.Min(this.startIndex + 3, KerbalGUIManager.ActiveCrew.Count); i++)
            {
                crewParts.AddUnique(KerbalGUIManager.ActiveCrew[i].InPart);
            }
            FlightGlobals.ActiveVessel.SetActiveInternalSpaces(crewParts);
            KerbalGUIManager.reSortList = false;
        }
    }

    private void OnVesselChange(Vessel v)
    {
        KerbalGUIManager.reSortList = true;
    }

    /// <summary>
    /// Shared by all instances; the list order decides which crew member fills which slot.
    /// </summary>
    public static List<Kerbal> ActiveCrew = new List<Kerbal>();

    public GUIStyle crewNameTextStyle;

    public float AvatarSpacing = 8f;

    public float AvatarSize = 90f;

    public float AvatarTextSize = 18f;

    public Material portraitRenderMaterial;

    public float buttonWidth = 20f;

    public float buttonHeight = 50f;

    public float buttonSpacing = 8f;

    /// <summary>
    /// Index of the first crew member in the three-portrait window, clamped on every draw when
    /// there are four or more crew.
    /// </summary>
    public int startIndex;

    public Transform screenAnchor;

    private static KerbalGUIManager Instance;

    /// <summary>
    /// Chooses between drawing from OnGUI and registering drawGUI on the post-draw queue; both
    /// Start and OnDestroy read it.
    /// </summary>
    public bool useDrawQueue;

    private static bool reSortList = false;
}
