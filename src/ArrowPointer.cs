using UnityEngine;

/// <summary>
/// Debug arrow on a child object of its own, drawn every frame from the object's position.
/// </summary>
public class ArrowPointer : MonoBehaviour
{
	public Vector3 direction;
	public float length;
	public Color color;
	public bool worldSpace;

	public static ArrowPointer Create(Transform parent, Vector3 localPos, Vector3 direction, float length, Color color, bool worldSpace)
	{
		GameObject arrowObject = new GameObject("ArrowPointer");
		arrowObject.transform.SetParent(parent, false);
		arrowObject.transform.localPosition = localPos;
		ArrowPointer arrow = arrowObject.AddComponent<ArrowPointer>();
		arrow.direction = direction;
		arrow.length = length;
		arrow.color = color;
		arrow.worldSpace = worldSpace;
		return arrow;
	}

	private void Update()
	{
		// A local-space direction turns with the object, a world-space one stays fixed.
		Vector3 dir = this.worldSpace ? this.direction : base.transform.TransformDirection(this.direction);
		Debug.DrawRay(base.transform.position, dir.normalized * this.length, this.color);
	}
}
