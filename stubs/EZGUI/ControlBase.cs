// Stands in for the EZ GUI library's ControlBase: hands pointer events to its input delegates.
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
		this.inputDelegate?.Invoke(ref ptr);
	}
}
