// Stands in for the EZ GUI library's AutoSpriteControlBase: a sprite control that hands the pointer events the host sends to its input delegates.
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
		if (this.inputDelegate != null)
		{
			this.inputDelegate(ref ptr);
		}
	}

	// No colliders exist here: the sprite's own rect is what the pointer hits.
	public void UpdateCollider()
	{
		this.CalcSize();
	}
}
