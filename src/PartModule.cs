using UnityEngine;

// A behaviour of a part, a component beside its Part.
public class PartModule : MonoBehaviour
{
	public Part part;
	public bool isEnabled = true;
	public BaseEventList Events;

	public Vessel vessel
	{
		get
		{
			return this.part.vessel;
		}
	}

	private void Awake()
	{
		this.part = base.GetComponent<Part>();
		this.Events = new BaseEventList(this);
	}
}
