using UnityEngine;

public class ArrowPointerTest : MonoBehaviour
{
	// Test script to show how various values are set

	void Start()
	{
		// The returned arrow is not kept, so nothing refers to it after Start.
		ArrowPointer.Create(transform, Vector3.zero, Vector3.up, 1.0f, Color.red, true);
	}
}
