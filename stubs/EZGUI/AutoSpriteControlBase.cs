// Stands in for the EZ GUI library's AutoSpriteControlBase: a sprite handing pointer events to its input delegates.
public class AutoSpriteControlBase : SpriteBase, IUIObject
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

	// No colliders here: the sprite's rect stands for it.
	public void UpdateCollider()
	{
		this.CalcSize();
	}
}
