// Stands in for the EZ GUI library's SpriteBase: a sprite centred on its transform, not rendered.
using UnityEngine;

public class SpriteBase : MonoBehaviour
{
	public float width, height;

	public Vector3 TopLeft { get; private set; }

	public Vector3 BottomRight { get; private set; }

	public virtual void CalcSize()
	{
		this.TopLeft = new Vector3(-this.width / 2f, this.height / 2f, 0f);
		this.BottomRight = new Vector3(this.width / 2f, -this.height / 2f, 0f);
	}
}
