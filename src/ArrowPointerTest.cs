using UnityEngine;

public class ArrowPointerTest : MonoBehaviour
{
	// Test script to show how various values are set

	void Start()
	{
		// The returned arrow is only held in a local, so nothing refers to it after Start.
		ArrowPointer a = ArrowPointer.Create(transform, Vector3.zero, Vector3.up, 1.0f, Color.red, true);
	}
}
