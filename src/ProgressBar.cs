// A bar drawn as a box is; its Length is its width over the screen's.
public class ProgressBar : MessageBox
{
	public new float Length => base.Length * this.pixelLength / UnityEngine.Screen.width;
}
