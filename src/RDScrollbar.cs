/*
 * Wraps a UISlider as a scrollbar: it forwards the scroll position and input delegates to the
 * slider's knob, and resizes the track and knob when the content or the view changes. Awake must
 * run before any other method, because each one reads the cached slider.
 */
using UnityEngine;

[RequireComponent(typeof(UISlider))]
public class RDScrollbar : MonoBehaviour, IBrametroSlider {

	private UISlider slider;

	public void Awake()
	{
		slider = GetComponent<UISlider>();
	}
	
	public void ScrollTo (float to)
	{
		slider.Start();
		slider.GetKnob().SetPosition(to);
	}
	
	public float GetScrollPos ()
	{
		return slider.GetKnob().GetScrollPos();
	}
	
	public void AddInputDelegate (EZInputDelegate del)
	{
		slider.AddInputDelegate(del);
	}

	public void RemoveInputDelegate (EZInputDelegate del)
	{
		slider.RemoveInputDelegate(del);
	}

	public void ResizeScrollbar (float length)
	{
		slider.width = length;
		slider.filledLayers[0].width = length;
		slider.emptyLayers[0].width = length;

		slider.CalcSize();
		slider.filledLayers[0].CalcSize();
		slider.emptyLayers[0].CalcSize();
	}

	/// <summary>
	/// Knob width is the track width scaled by viewableSize/size, with a floor of 50. For example,
	/// a track of 400 with view 300 and content 1200 gives 100, while content 6000 gives 20, which
	/// is raised to 50. Content smaller than the view hides the knob.
	/// </summary>
	public void ResizeKnob (float size, float viewableSize)
	{
		if(size < viewableSize)
		{
			slider.knobLayers[0].gameObject.SetActive(false);
		}
		else
		{
			int newSize = (int)(slider.emptyLayers[0].width * viewableSize / size);
			if(newSize < 50)
				newSize = 50;
			
			slider.knobLayers[0].width = newSize;
			slider.knobSize = new Vector2(newSize, slider.knobSize.y);
			slider.stopKnobFromEdge = newSize / 2;

			slider.knobLayers[0].gameObject.SetActive(true);
			slider.knobLayers[0].CalcSize();

			if(slider.GetKnob() != null)
			{
				slider.GetKnob().width = newSize;
				slider.GetKnob().SetMaxScroll(newSize / 2);
				slider.GetKnob().UpdateCollider();

				slider.GetKnob().CalcSize();
				slider.GetKnob().Clear();
			}
			else
			{
				slider.knobLayers[0].transform.localPosition = new Vector3(newSize/2, slider.knobLayers[0].transform.localPosition.y, slider.knobLayers[0].transform.localPosition.z);
			}

			slider.UpdateCollider();
			slider.CalcSize();
		}
	}
}
