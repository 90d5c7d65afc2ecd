// Stands in for the EZ GUI library's UIStateToggleBtn: a control showing one of its numbered states.
public class UIStateToggleBtn : AutoSpriteControlBase
{
	protected int curStateIndex;

	public int StateNum
	{
		get { return this.curStateIndex; }
	}

	public void SetState(int s)
	{
		this.curStateIndex = s;
	}
}
