/// <summary>
/// Lets a slider's bar length and its knob size, relative to the viewable size, be set.
/// </summary>
public interface IBrametroSlider
{
	void ResizeScrollbar(float length);
	void ResizeKnob(float size, float viewableSize);
}
