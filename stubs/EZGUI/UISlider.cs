// Stands in for the EZ GUI library's UISlider: a track whose knob sets a value from 0 to 1.
using UnityEngine;

public class UISlider : AutoSpriteControlBase
{
	public SpriteBase[] filledLayers = new SpriteBase[0], emptyLayers = new SpriteBase[0], knobLayers = new SpriteBase[0];
	public Vector2 knobSize;
	public float stopKnobFromEdge;
	protected UIScrollKnob knob;
	protected bool m_started;
	private float m_value;

	public float Value
	{
		get { return this.m_value; }
		set
		{
			this.m_value = Mathf.Clamp01(value);
			if (this.knob != null)
			{
				this.knob.Place(this.m_value);
			}
		}
	}

	public UIScrollKnob GetKnob()
	{
		return this.knob;
	}

	public virtual void Start()
	{
		if (this.m_started)
		{
			return;
		}
		this.m_started = true;
		this.knob = new GameObject(this.name + " - Knob").AddComponent<UIScrollKnob>();
		this.knob.transform.parent = this.transform;
		this.knob.slider = this;
		this.knob.width = this.knobSize.x;
		this.knob.SetMaxScroll(this.stopKnobFromEdge);
		this.knob.CalcSize();
		foreach (SpriteBase layer in this.knobLayers)
		{
			layer.transform.parent = this.knob.transform;
			layer.transform.localPosition = Vector3.zero;
		}
		this.Value = this.m_value;
	}
}
