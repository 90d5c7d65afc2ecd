/*
 * The mouse handlers an object answers, plus the behaviour that carries them.
 */
using UnityEngine;

public interface IMouseEvents
{
	void OnMouseDown();
	void OnMouseDrag();
	void OnMouseUp();
	void OnMouseEnter();
	void OnMouseExit();
	MonoBehaviour GetInstance();
}
