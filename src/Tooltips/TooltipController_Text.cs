using UnityEngine;

namespace Tooltips
{
	/// <summary>
	/// Provides text to a TooltipController for display in a Tooltip_Text prefab.
	/// </summary>
	[RequireComponent(typeof(TooltipController))]
	public class TooltipController_Text : MonoBehaviour
	{
		public string title;
		public string text;

		public void SetupTooltip(GameObject obj)
		{
			Tooltip_Text tooltip = obj.GetComponent<Tooltip_Text>();
			// Prefabs without Tooltip_Text are left unchanged.
			if(tooltip != null)
				tooltip.Setup(text, string.IsNullOrEmpty(title) ? null : title);
		}
	}
}
