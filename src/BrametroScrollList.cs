/*
 * Scroll list that can clear its items without destroying them. When its slider is a
 * BrametroSlider, it resizes the slider knob in any LateUpdate that began with new items pending.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("EZ GUI/Custom Controls/Brametro Scroll List")]
public class BrametroScrollList : UIScrollList, IUIObject, IEZDragDrop
{
    private BrametroSlider rslider;

    public override void Start()
    {
        base.Start();
        // For any other slider type rslider stays null, which turns off knob resizing in
        // LateUpdate.
        if (this.slider is BrametroSlider)
        {
            this.rslider = (this.slider as BrametroSlider);
        }
    }

    public override void ClearList(bool destroy)
    {
        // Selection and tracking lists are cleared in both modes; with destroy false the item
        // objects are only deactivated.
        this.selectedItem = null;
        this.lastClickedControl = null;
        for (int i = 0; i < this.items.Count; i++)
        {
            if (destroy)
            {
                global::UnityEngine.Object.Destroy(this.items[i].gameObject);
            }
            else
            {
                this.items[i].gameObject.SetActive(false);
            }
        }
        this.visibleItems.Clear();
        this.items.Clear();
        this.PositionItems();
    }

    public override void LateUpdate()
    {
        // newItems is sampled before base.LateUpdate runs, and the knob is resized afterward from
        // ContentExtents and the viewable height.
        bool hadNewItems = false;
        if (this.rslider)
        {
            if (this.newItems.Count > 0)
            {
                hadNewItems = true;
            }
        }
        base.LateUpdate();
        if (hadNewItems)
        {
            this.rslider.ResizeKnob(this.ContentExtents, this.viewableArea.y);
        }
    }
}
