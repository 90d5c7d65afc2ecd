// Stands in for the EZ GUI library's UISlider: a track whose knob sets a value from 0 to 1.
using UnityEngine;

public class UISlider : AutoSpriteControlBase
{
	public SpriteBase[] filledLayers = new SpriteBase[0];
	public SpriteBase[] emptyLayers = new SpriteBase[0];
	public SpriteBase[] knobLayers = new SpriteBase[0];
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
		this.knob.height = this.knobSize.y;
		this.knob.SetMaxScroll(this.stopKnobFromEdge);
		this.knob.CalcSize();
		for (int i = 0; i < this.knobLayers.Length; i++)
		{
			this.knobLayers[i].transform.parent = this.knob.transform;
			this.knobLayers[i].transform.localPosition = Vector3.zero;
		}
		this.Value = this.m_value;
	}
}
