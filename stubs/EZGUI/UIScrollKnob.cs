// Stands in for the EZ GUI library's UIScrollKnob: a slider's knob, placed by the slider's value.
using UnityEngine;

public class UIScrollKnob : AutoSpriteControlBase
{
	public UISlider slider;
	// How far the knob's centre stops from either end of the track.
	private float maxScroll;

	private float Travel
	{
		get { return Mathf.Max(0f, this.slider.width - 2f * this.maxScroll); }
	}

	public void SetMaxScroll(float max)
	{
		this.maxScroll = max;
	}

	public void SetPosition(float pos)
	{
		this.slider.Value = pos;
	}

	public float GetScrollPos()
	{
		return this.Travel > 0f ? (this.transform.localPosition.x + this.slider.width / 2f - this.maxScroll) / this.Travel : 0f;
	}

	// Re-places the knob after a resize.
	public void Clear()
	{
		this.Place(this.slider.Value);
	}

	internal void Place(float pos)
	{
		this.transform.localPosition = new Vector3(this.maxScroll - this.slider.width / 2f + pos * this.Travel, 0f, 0f);
	}
}
