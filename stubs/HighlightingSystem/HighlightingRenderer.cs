// Stands in for the HighlightingSystem library's edge-highlight image effect; renders nothing.
using UnityEngine;

namespace HighlightingSystem
{
	[RequireComponent(typeof(Camera))]
	public class HighlightingBase : MonoBehaviour
	{
		public bool IsSupported { get; set; } = true;
	}

	public class HighlightingRenderer : HighlightingBase
	{
		public void ReloadSettings()
		{
		}
	}
}
