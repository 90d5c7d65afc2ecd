// ReSharper disable MemberCanBePrivate.Global
// ReSharper disable UnusedMember.Global

using UnityEngine;

namespace Tooltips
{
	/// <summary>
	/// A TooltipController that provides it's own text.
	/// The user is expected to call SetText at any point for that text to show up in the tooltip.
	/// The tooltip itself uses the Tooltip_Text prefab.
	/// </summary>
	[RequireComponent(typeof(TooltipController))]
	public class TooltipController_Dynamic : MonoBehaviour
	{
		private TooltipController _controller;

		private string _title = string.Empty;
		private string _text = string.Empty;
		
		private Camera _cam;
		private Transform _transform;

		private void Awake()
		{
			_controller = GetComponent<TooltipController>();
			_transform = transform;
			_cam = UIManager.instance.rayCamera;
		}

		/// <summary>
		/// Changes the text for the tooltip.
		/// Can be called whenever, but will only show up the next time the tooltip is shown.
		/// </summary>
		/// <param name="title">The title text.</param>
		/// <param name="caption">The main description text.</param>
		public void SetText(string title, string caption)
		{
			_title = title;
			_text = caption;
		}

		/// <summary>
		/// Assigns the text for the Tooltip_Text prefab according to whatever the last SetText inputs where.
		/// </summary>
		/// <param name="obj"></param>
		public void SetupTooltip(GameObject obj)
		{
			// Clearing the tooltip when there is no text makes ShowTooltip fail, so nothing
			// appears until SetText gives text.
			if(_title == string.Empty && _text == string.Empty)
			{
				_controller.RemoveTooltip();
				return;
			}

			Tooltip_Text tooltip = obj.GetComponent<Tooltip_Text>();
			// The title label is optional in the prefab; the body text label is assumed to exist.
			if(tooltip.title != null)
				tooltip.title.Text = _title;

			tooltip.text.Text = _text;

			// On the right half of the view the tooltip extends left of the pointer, so it stays
			// on screen. The anchor is set during setup, before ResizeTooltip uses it.
			if(_cam.WorldToViewportPoint(_transform.position).x > 0.5f)
			{
				_controller.anchorPosition = TooltipController.AnchorPos.BottomRight;
				_controller.anchorOffset = new Vector2(-15f, 5f);
			}
			else
			{
				_controller.anchorPosition = TooltipController.AnchorPos.BottomLeft;
				_controller.anchorOffset = new Vector2(15f, 5f);
			}
		}

		/// <summary>
		/// Removes all tooltip related aspects from the control, effectively removing the ability to hover over it to get the tooltip.
		/// </summary>
		public void Terminate()
		{
			// Destroying only this part would leave the controller showing an empty tooltip, so
			// both are removed.
			Destroy(this);
			Destroy(_controller);
		}
	}
}
