// Stands in for the EZ GUI library's input types: IUIObject, IEZDragDrop, EZInputDelegate and POINTER_INFO.
public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public interface IEZDragDrop
{
}

public interface IUIObject : IEZDragDrop
{
	void AddInputDelegate(EZInputDelegate del);
	void RemoveInputDelegate(EZInputDelegate del);
	void OnInput(ref POINTER_INFO ptr);
}

public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		NO_CHANGE, PRESS, RELEASE, TAP, MOVE, MOVE_OFF, RELEASE_OFF, DRAG
	}

	public INPUT_EVENT evt;
}
