// Stands in for the EZ GUI library's SpriteBase: a sprite of width x height centred on its transform; nothing is rendered.
using UnityEngine;

public class SpriteBase : MonoBehaviour
{
	public float width;
	public float height;
	private Vector3 topLeft;
	private Vector3 bottomRight;

	public Vector3 TopLeft
	{
		get { return this.topLeft; }
	}

	public Vector3 BottomRight
	{
		get { return this.bottomRight; }
	}

	public virtual void CalcSize()
	{
		this.topLeft = new Vector3(-this.width / 2f, this.height / 2f, 0f);
		this.bottomRight = new Vector3(this.width / 2f, -this.height / 2f, 0f);
	}
}
