/*
 * NestToParent reparents a transform and resets its local pose to the parent's origin;
 * SetLayerRecursive sets the layer on the whole subtree, depth-first.
 */
using UnityEngine;

public static class TransformExtensions
{
	public static void NestToParent(this Transform t, Transform parent)
	{
		t.parent = parent;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
	}

	public static void SetLayerRecursive(this Transform t, int layer)
	{
		t.gameObject.layer = layer;
		for (int i = 0; i < t.childCount; i++)
		{
			t.GetChild(i).SetLayerRecursive(layer);
		}
	}
}
