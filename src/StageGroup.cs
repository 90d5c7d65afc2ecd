/*
 * Holds a stage's stack icons, lays out the visible ones in a vertical column, and draws a
 * screen-space badge showing the stage's inverse index. Start wires the two buttons to stage add
 * and delete and registers drawGUI in the pre-draw queue; OnDestroy unregisters it. Sort groups
 * eligible icons, positions the rest, and collapses group leads. It then calls SetLength, which
 * reads the visibleCount that Sort has just set. Mouse handlers drag the group vertically and
 * report drag start, drag and end to Staging, unless the stack is locked.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageGroup : MonoBehaviour, IMouseEvents
{
    /// <summary>
    /// List order matters: Sort places icons in this order and groups an icon only with icons
    /// earlier in the list.
    /// </summary>
    public List<StackIcon> icons;
    public ScreenSafeUIButton deleteButton;
    public ScreenSafeUIButton addBelowButton; 
    public float length = 0.1f;
    public float minLength = 1;
    public float iconSpacing = 0.1f;
    public int defaultStage = -1;
    
    public Texture2D header, bg;
    public Color bgColor;
    
    public Vector3 homePos;
    /// <summary>
    /// Offset from the mouse's vertical position to the group position, captured on mouse down so a
    /// drag keeps the grab point instead of snapping the origin to the cursor.
    /// </summary>
    private Vector3 MouseToCenter = Vector3.zero;
    public Vector3 iconOffset;
    
    /// <summary>
    /// Count of icons placed by the last Sort; it sets the background height and the stage length.
    /// </summary>
    private int visibleCount = 0;
    public int InverseStageIndex { get { return inverseStageIndex; } }
    public int inverseStageIndex;

    public bool manualOverride = false;

    public bool ScreenLeft = false;

    private Vector2 pos;

    private Rect headerRect, bgRect, labelRect;
    public GUIStyle textStyle;
    private float width;
    private float headerHeight;
    private float headerWidth;
    private float statusCodeWidth;
   
    
    private void Start()
    {
        addBelowButton.OnPress = addStageAfter;
        deleteButton.OnPress = delete;

        ShowControls(Staging.hover);
        RenderingManager.AddToPreDrawQueue(0, drawGUI);
    }    
    
    private void OnDestroy()
    {
        RenderingManager.RemoveFromPreDrawQueue(0, drawGUI);
    }
    
    
    public void drawGUI()
    {
        // All sizes scale with PixelRatio; at a ratio of 2 the half-width is 90 px, so the
        // background is 180 px wide.
        width = 45 * ScreenSafeUI.PixelRatio;
        headerHeight = 25.3f * ScreenSafeUI.PixelRatio;
        headerWidth = 10 * ScreenSafeUI.PixelRatio;
        statusCodeWidth = 14 * ScreenSafeUI.PixelRatio;
        
        // WorldToScreenPoint measures y from the bottom, while GUI rects measure from the top,
        // hence Screen.height - pos.y below.
        pos = ScreenSafeUI.referenceCam.WorldToScreenPoint(transform.position);
        
        // With a ratio of 1 and 3 visible icons, the height is 3 * 25.3 + 18 = 93.9 px.
        bgRect = new Rect(pos.x - width, Screen.height - pos.y, width * 2, visibleCount * headerHeight + 18 * ScreenSafeUI.PixelRatio);
        Graphics.DrawTexture(bgRect, bg, new Rect(0, 0, 1, 1), 6, 6, 6, 6, bgColor, ScreenSafeUI.TextureMaterial);
        
        // The ScreenLeft flag picks the side of the anchor for the header, which half of the
        // header texture is used, and the sign of the label's content offset.
        if (ScreenLeft) 
        {
            headerRect = new Rect(pos.x, Screen.height - pos.y - headerHeight * 0.5f, width, headerHeight);
            Graphics.DrawTexture(headerRect, header, new Rect(0, 0.5f, 1, 0.5f), 0,0,0,0, Color.white, ScreenSafeUI.TextureMaterial);
            textStyle.contentOffset = new Vector2(-headerWidth, 0);
        }
        else
        {
            headerRect = new Rect(pos.x - width, Screen.height - pos.y - headerHeight * 0.5f, width, headerHeight);
            Graphics.DrawTexture(headerRect, header, new Rect(0, 0, 1, 0.5f), 0,0,0,0, Color.white, ScreenSafeUI.TextureMaterial);
            textStyle.contentOffset = new Vector2(headerWidth, 0);
        }

        // The font size reuses statusCodeWidth, so it is 14 px at a ratio of 1.
        textStyle.fontSize = (int)statusCodeWidth;
        GUI.Label(headerRect, inverseStageIndex.ToString(), textStyle);
    } 
    
    public void SetLength(float length)
    {
        // The parameter shadows the field; it is clamped to minLength before the button is placed
        // and the field is stored.
        length = Mathf.Max(minLength, length);
        // The add button sits on local z at half the length plus 0.5, so the minimum length of 1
        // puts it at z = 1.
        addBelowButton.transform.localPosition = new Vector3(addBelowButton.transform.localPosition.x, addBelowButton.transform.localPosition.y, length * 0.5f + 0.5f);    
        this.length = length;
    }
    public void SetLength()
    {
        // Precedence gives (1 / scale.y) * 2. With spacing 0.1, 4 visible icons and scale.y 0.5,
        // the result is 0.1 * 4 * 4 + 0.1 = 1.7.
        SetLength(iconSpacing * visibleCount * (1f / transform.localScale.y * 2f) + 0.1f);
    }    
    
    public void AddIcons(StackIcon[] iconsToAdd)
    {
        foreach (StackIcon icon in iconsToAdd)
        {
            AddIcon(icon);
        }
    }
    
    public void AddIcon(StackIcon icon)
    {
        // The Contains check keeps duplicates out; an added icon gets a back-reference to this
        // stage and is reparented under it.
        if (!icons.Contains(icon))
        {
            icons.Add(icon);
            icon.stage = this;
            icon.transform.parent = transform;
        }
    }
    public void AddIconAt(StackIcon icon, int index)
    {
        if (!icons.Contains(icon))
        {
            // List.Insert throws if index is outside 0..Count.
            icons.Insert(index, icon);
            icon.stage = this;
            icon.transform.parent = transform;
        }
    }    
    
    public void RemoveIcons(StackIcon[] iconsToRemove)
    {
        foreach (StackIcon icon in iconsToRemove)
        {
            RemoveIcon(icon);
        }
    }
    
    public void RemoveIcon(StackIcon icon)
    {
        if (icons.Contains(icon))
        {
            icons.Remove(icon);
            icon.stage = null;
            // A removed icon loses its stage and is reparented to Staging.StackTransform.
            icon.transform.parent = Staging.StackTransform;
        }    
    }    

    public int possibleStage;
    public int possibleIndex;
    public int originalStage;
    
    private void delete()
    {
        // A stage is deleted only when it holds no icons.
        if (icons.Count == 0)
        {
            Staging.DeleteStage(this);
        }
    }

    public bool underDrag;

    private void addStageAfter()
    {
        Staging.AddStageAt(inverseStageIndex + 1);
    }
    
    public void SetInverseStageIndex(int index)
    {
        inverseStageIndex = index;
        
        // Icons get the new index only in the flight scene.
        if (HighLogic.LoadedSceneIsFlight) 
        {
            SetPartIndices();
        }

    }
    
    public void SetPartIndices(bool seqOverride = true)
    {
        foreach (StackIcon icon in icons)
        {
            icon.SetInverseSequenceIndex(inverseStageIndex, seqOverride);
        }
    }

    public void Highlight(bool highlightState) 
    {   
    }

    public void ShowControls(bool state)
    {
        // On an inactive object the buttons keep their current state.
        if (!gameObject.activeInHierarchy) return;

        addBelowButton.gameObject.SetActive(state);
        deleteButton.gameObject.SetActive(state);
    }
    
    public void DoMove()
    {
        DoMove(homePos, 0);
    }
    
    public void DoMove(Vector3 newPos, float delay)
    {
        // ignoretimescale lets the 0.2 s ease run regardless of Time.timeScale.
        iTween.MoveTo(gameObject, iTween.Hash("position", newPos, "easetype", iTween.EaseType.easeInOutSine, "time", 0.2f, "delay", delay, "ignoretimescale", true));
    }
    
    public void Sort()
    {   
        visibleCount = 0;

        int i = 0;
        while (i < icons.Count)
        {
            // A dead icon is disabled, but it still goes through the grouping and layout below.
            if (icons[i].partState == PartStates.DEAD) 
            {
                Staging.DisableIcon(icons[i]);
            }

            // Only icons that are not expanded, not selected and not showing info may be merged
            // into a group.
            if (!icons[i].expanded
                && !Staging.Selection.Contains(icons[i]) && !icons[i].isDisplayingInfo)
            {
                // Each candidate is compared only with earlier icons. A pair must share grouping
                // rule, original stage index and part state, then pass the rule's own test; NONE
                // never groups.
                for (int j = 0; j < i; j++)
                {
                    if (icons[i] == icons[j] || Staging.Selection.Contains(icons[j]) || icons[j].isDisplayingInfo) continue;
                    if (icons[i].IconGroupingRule != icons[j].IconGroupingRule) continue;
                    if (icons[i].OriginalStageIndex != icons[j].OriginalStageIndex) continue;

                    if (icons[i].partRef.State != icons[j].partRef.State) continue;

                    bool shouldAdd = false;
                    switch (icons[i].IconGroupingRule)
                    {
                        case StackIconGrouping.NONE:
                            break;
                        case StackIconGrouping.SAME_MODULE:
                            if (icons[i].partModule == icons[j].partModule)
                            {
                                shouldAdd = true;
                            }
                            break;
                        case StackIconGrouping.SAME_TYPE:
                            if (icons[i].partType == icons[j].partType)
                            {
                                shouldAdd = true;
                            }
                            break;
                        case StackIconGrouping.SYM_COUNTERPARTS:
                            if (icons[i].partRef.isSymmetryCounterPart(icons[j].partRef))
                            {
                                shouldAdd = true;
                            }
                            break;
                        default:
                            break;
                    }

                    if (shouldAdd)
                    {
                        // Joining the earlier icon's lead, if it has one, keeps each group under a
                        // single lead.
                        if (icons[j].groupLead != null)
                        {
                            icons[j].groupLead.addToGroup(icons[i]);
                        }
                        else
                        {
                            icons[j].addToGroup(icons[i]);
                        }
                    }
                }

                // A grouped icon is skipped and takes no layout slot.
                if (icons[i].grouped)
                {
                    i++;
                    continue;
                }
            }

            // Cleared here, after the grouping check, so an expanded icon escapes grouping only
            // until the next Sort.
            icons[i].expanded = false;

            // An inactive icon is not moved and is not counted in visibleCount.
            if (!(icons[i].gameObject.activeInHierarchy)) 
            {
                i++;
                continue;
            }

            icons[i].homePos = iconOffset + Vector3.down * (iconSpacing * visibleCount);
            // Swaps y into z and divides by the parent's scale, flipping x and the new z. With
            // offset 0, spacing 0.1, slot 2 and scale.y 0.5, homePos.z = -0.2 * (1 / -0.5) = 0.4.
            icons[i].homePos = new Vector3(icons[i].homePos.x * (1f / -transform.localScale.x), icons[i].homePos.z * (1f / transform.localScale.z), icons[i].homePos.y * (1f / -transform.localScale.y));
            icons[i].DoMove();
            visibleCount++;        

            i++;
        }

        // Group leads collapse only after every icon has been placed.
        foreach (StackIcon icon in icons)
        {
            if (icon.groupLead == icon)
            {
                icon.collapseGroup();
            }
        }
        SetLength();
    }

    public void OnMouseDown()
    {
        if (Staging.stackLocked) return;
        // Only the y of the mouse is used, so a drag moves the group vertically.
        MouseToCenter = transform.position - new Vector3(0, ScreenSafeUI.MousePosition.y, 0);
    }
    
    public void OnMouseDrag()
    {
        if (Staging.stackLocked) return;
        transform.position = new Vector3(0, ScreenSafeUI.MousePosition.y, 0) + MouseToCenter;

        // underDrag makes OnStageDragStart fire once per drag; OnMouseUp resets it.
        if (!underDrag)
        {
            underDrag = true;
            Staging.OnStageDragStart(this);
        }
        
        Staging.OnStageDrag(this);
    }
    
    public void OnMouseUp()
    {
        if (Staging.stackLocked) return;        
        
        // A click without any drag sends no drag-end event.
        if (underDrag) Staging.OnStageDragEnd(this);
        underDrag = false;
    }

    public void OnMouseEnter() { }

    public void OnMouseExit() { }

    public MonoBehaviour GetInstance()
    {
        return this;
    }
}
