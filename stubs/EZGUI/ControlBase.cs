// Stands in for the EZ GUI library's ControlBase: a control that hands the pointer events the host sends to its input delegates.
using UnityEngine;

public class ControlBase : MonoBehaviour, IUIObject
{
	private EZInputDelegate inputDelegate;

	public void AddInputDelegate(EZInputDelegate del)
	{
		this.inputDelegate += del;
	}

	public void RemoveInputDelegate(EZInputDelegate del)
	{
		this.inputDelegate -= del;
	}

	public virtual void OnInput(ref POINTER_INFO ptr)
	{
		if (this.inputDelegate != null)
		{
			this.inputDelegate(ref ptr);
		}
	}
}
