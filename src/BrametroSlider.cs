/*
 * Slider whose bar and knob can be resized at runtime. The knob's width follows the visible share
 * of the content, and the knob is hidden when all of the content fits.
 */
using UnityEngine;

[AddComponentMenu("EZ GUI/Custom Controls/Brametro Slider")]
public class BrametroSlider : UISlider, IBrametroSlider
{
    /// <summary>
    /// Only the first filled layer and the first empty layer are resized, and every CalcSize call
    /// comes after all the widths are set.
    /// </summary>
    public void ResizeScrollbar(float length)
    {
        base.width = length;
        this.filledLayers[0].width = length;
        this.emptyLayers[0].width = length;
        base.CalcSize();
        this.filledLayers[0].CalcSize();
        this.emptyLayers[0].CalcSize();
    }

    public void ResizeKnob(float size, float viewableSize)
    {
        if (size < viewableSize)
        {
            this.knobLayers[0].gameObject.SetActive(false);
        }
        else
        {
            // Knob width is the bar width times visible over total, truncated, with a floor of 50.
            // For example, bar 400, viewable 300 and content 1200 gives 100; content 6000 gives
            // 20, which is raised to 50.
            int newSize = (int)(this.emptyLayers[0].width * viewableSize / size);
            if (newSize < 50)
            {
                newSize = 50;
            }
            this.knobLayers[0].width = newSize;
            this.knobSize = new Vector2(newSize, this.knobSize.y);
            // newSize / 2 is integer division, so an odd width of 101 gives 50.
            this.stopKnobFromEdge = newSize / 2;
            this.knobLayers[0].gameObject.SetActive(true);
            this.knobLayers[0].CalcSize();
            if (this.knob != null)
            {
                this.knob.width = newSize;
                this.knob.SetMaxScroll(newSize / 2);
                this.knob.UpdateCollider();
                this.knob.CalcSize();
                this.knob.Clear();
            }
            else
            {
                // With no knob control, the first knob layer is moved so its centre sits half a
                // knob in from the start.
                this.knobLayers[0].transform.localPosition = new Vector3(newSize / 2, this.knobLayers[0].transform.localPosition.y, this.knobLayers[0].transform.localPosition.z);
            }
            this.UpdateCollider();
            base.CalcSize();
        }
    }
}
