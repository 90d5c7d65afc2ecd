using UnityEngine;

// What the UI's mouse handling calls on the object under the cursor.
public interface IMouseEvents
{
	void OnMouseDown();
	void OnMouseDrag();
	void OnMouseUp();
	void OnMouseEnter();
	void OnMouseExit();
	MonoBehaviour GetInstance();
}
