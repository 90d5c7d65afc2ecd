/*
 * Shows a hover tooltip for the UI control on the same object. Pointer events from that control
 * open and close it. Opening builds a holder that contains a background button and a tooltip
 * prefab instance, then sends tooltipSetupMethod to this object so other components can fill in
 * the content before the background is sized and anchored around it. While the tooltip is shown,
 * Update moves it to the pointer each frame, and ForceHideTooltip stays subscribed to
 * onTooltipDestroyRequested so other code can close it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tooltips
{
	public class TooltipController : MonoBehaviour
	{
		public GameObject tooltipPrefab;
		public BTButton backgroundPrefab;
		public float backgroundBorder;

		public string tooltipSetupMethod = "SetupTooltip";
		public AnchorPos anchorPosition = AnchorPos.MiddleCenter;

		public Vector2 anchorOffset = Vector2.zero;

		public float uiDepth = 10f;
		public string uiLayer = "UI";

		private IUIObject mouseResponder;

		private BTButton tooltipBackground;
		private EZScreenPlacement backgroundPlacer;
		private GameObject _tooltip;
		private GameObject _tooltipHolder;
		private Bounds _tooltipBounds;
		private Vector3 _anchorPosition;

		private bool _mouseHover;
		private bool _tooltipShown;

		void Awake()
		{
			// Looks for ControlBase first, then AutoSpriteControlBase. With neither, the
			// controller only logs and never receives input.
			mouseResponder = this.GetComponent<ControlBase>();
			if(mouseResponder == null) mouseResponder = this.GetComponent<AutoSpriteControlBase>();
			if(mouseResponder == null)
			{
				Debug.Log("No IUIObject found on object, please add a SpriteBase component or a UIControl component", this.gameObject);
				return;
			}

			mouseResponder.AddInputDelegate(MouseInput);
		}

		private void MouseInput(ref POINTER_INFO ptr)
		{
			switch(ptr.evt)
			{
				case POINTER_INFO.INPUT_EVENT.NO_CHANGE:
					break;

				// MOVE opens the tooltip only when not already hovering, so repeated moves don't
				// rebuild it. MOVE_OFF, RELEASE_OFF and DRAG close it, and other events are
				// ignored.
				case POINTER_INFO.INPUT_EVENT.MOVE:
					if(!_mouseHover) MouseEnter();
					break;

				case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
				case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
				case POINTER_INFO.INPUT_EVENT.DRAG:
					if(_mouseHover) MouseExit();
					break;
			}
		}

		private void MouseEnter()
		{
			// The flags are set only on success, so a failed show leaves _mouseHover false and the
			// next MOVE tries again.
			if(ShowTooltip())
			{
				_mouseHover = true;
				_tooltipShown = true;
			}
		}

		private void MouseExit()
		{
			HideTooltip();
			_mouseHover = false;
			_tooltipShown = false;
		}

		private bool ShowTooltip()
		{
			if(tooltipPrefab == null || backgroundPrefab == null)
				return false;

			_tooltipHolder = new GameObject("_TooltipHolder: " + name);

			tooltipBackground = Instantiate(backgroundPrefab) as BTButton;
			tooltipBackground.transform.NestToParent(_tooltipHolder.transform);

			backgroundPlacer = _tooltipHolder.AddComponent<EZScreenPlacement>();
			backgroundPlacer.RenderCamera = UIManager.instance.uiCameras[0].camera;

			_tooltip = Instantiate(tooltipPrefab) as GameObject;
			_tooltip.transform.NestToParent(_tooltipHolder.transform);

			// A receiver may call RemoveTooltip, which destroys the holder and nulls the field;
			// the null check below then aborts the show.
			SendMessage(tooltipSetupMethod, _tooltip, SendMessageOptions.DontRequireReceiver);

			if(_tooltipHolder == null)
				return false;

			_tooltipHolder.transform.SetLayerRecursive(LayerMask.NameToLayer(uiLayer));

			ResizeTooltip();
			PositionTooltip();

			GameEvents.onTooltipDestroyRequested.Add(ForceHideTooltip);

			return true;
		}

		private void HideTooltip()
		{
			if(_tooltipHolder != null)
			{
				DestroyImmediate(_tooltipHolder);
				_tooltipHolder = null;
				tooltipBackground = null;
				backgroundPlacer = null;
				_tooltip = null;
				_tooltipShown = false;
			}
			GameEvents.onTooltipDestroyRequested.Remove(ForceHideTooltip);
		}

		private void ForceHideTooltip()
		{
			HideTooltip();
			_mouseHover = false;
			_tooltipShown = false;
		}

		/// <summary>
		/// Recursively grows bounds with the corners of each active child's sprites and non-empty
		/// texts. It adds each child's localPosition to relativeTo, so only offsets are
		/// accumulated, not rotation or scale. An inactive child is skipped together with its whole
		/// subtree.
		/// </summary>
		private void CalculateBounds(GameObject obj, ref Bounds bounds, Vector3 relativeTo)
		{
			Transform t;
			GameObject subObj;
			Vector3 offset;

			for(int i=0; i < obj.transform.childCount; i++)
			{
				t = obj.transform.GetChild(i);
				subObj = t.gameObject;
				offset = relativeTo + t.localPosition;

				if(!subObj.activeInHierarchy)
					continue;

				foreach(var b in subObj.GetComponents<SpriteBase>())
				{
					b.CalcSize();
					bounds.Encapsulate(offset + b.TopLeft);
					bounds.Encapsulate(offset + b.BottomRight);
				}

				foreach(var t2 in subObj.GetComponents<SpriteText>())
				{
					t2.CalcSize();
					if(string.IsNullOrEmpty(t2.Text))
						continue;

					bounds.Encapsulate(offset + t2.TopLeft);
					bounds.Encapsulate(offset + t2.BottomRight);
				}

				foreach(var t3 in subObj.GetComponents<SpriteTextRich>())
				{
					if(string.IsNullOrEmpty(t3.Text))
						continue;

					bounds.Encapsulate(offset + t3.TopLeft);
					bounds.Encapsulate(offset + t3.BottomRight);
				}

				CalculateBounds(subObj, ref bounds, offset);
			}
		}

		void Update()
		{
			if(!_tooltipShown)
				return;

			PositionTooltip();
		}

		private void PositionTooltip()
		{
			// y is measured down from the top edge: a pointer at 700 on a 1080-high screen gives
			// -380. uiDepth becomes z.
			Vector3 tooltipPosition = new Vector3(Mathf.Round(Input.mousePosition.x), Mathf.Round(Input.mousePosition.y - Screen.height), uiDepth);
			backgroundPlacer.screenPos = tooltipPosition;
			backgroundPlacer.UpdateCamera();
		}

		public void ResizeTooltip()
		{
			if(_tooltip == null)
				return;

			_tooltip.transform.localPosition = Vector3.zero;

			// The bounds start as a zero-size box at the origin, so the origin always lies inside
			// them.
			_tooltipBounds = new Bounds(Vector3.zero, Vector3.zero);
			CalculateBounds(_tooltip, ref _tooltipBounds, Vector3.zero);

			// Background size is the content size plus backgroundBorder on each side plus the
			// button's own borders. For example, 100x40 content with border 5 and zero button
			// borders gives 110x50.
			tooltipBackground.SetSize(Mathf.Round(_tooltipBounds.size.x + backgroundBorder * 2 + tooltipBackground.topLeftBorder.x + tooltipBackground.bottomRightBorder.x),
			                          Mathf.Round(_tooltipBounds.size.y + backgroundBorder * 2 + tooltipBackground.topLeftBorder.y + tooltipBackground.bottomRightBorder.y));

			_anchorPosition = Vector3.zero;
			
			// Offsets the background by half its size so the chosen corner or edge lands at the
			// holder origin. For example, TopLeft with a 110x50 background gives (55, -25).
			switch (anchorPosition)
			{
			    case AnchorPos.TopLeft:
				{ _anchorPosition.x = tooltipBackground.width/2; _anchorPosition.y = -tooltipBackground.height/2; break; }
			    case AnchorPos.TopRight:
	            { _anchorPosition.x = -tooltipBackground.width/2; _anchorPosition.y = -tooltipBackground.height/2; break; }
			    case AnchorPos.TopCenter:
	            { _anchorPosition.y = -tooltipBackground.height/2; break; }
			    case AnchorPos.MiddleLeft:
	            { _anchorPosition.x =  tooltipBackground.width/2; break; }
			    case AnchorPos.MiddleCenter:
	            { break; }
			    case AnchorPos.MiddleRight:
	            { _anchorPosition.x = -tooltipBackground.width/2; break; }
			    case AnchorPos.BottomLeft:
	            { _anchorPosition.x =  tooltipBackground.width/2; _anchorPosition.y = tooltipBackground.height/2; break; }
			    case AnchorPos.BottomCenter:
	            { _anchorPosition.y = tooltipBackground.height/2; break; }
			    case AnchorPos.BottomRight:
	            { _anchorPosition.x = -tooltipBackground.width/2; _anchorPosition.y = tooltipBackground.height/2; break; }
			}
			
			// Subtracting the content center keeps the background and the content aligned. The
			// background is placed at that center plus the anchor, and the content is shifted by
			// the same anchor.
			_anchorPosition.x = Mathf.Round(_anchorPosition.x + anchorOffset.x - _tooltipBounds.center.x);
			_anchorPosition.y = Mathf.Round(_anchorPosition.y + anchorOffset.y - _tooltipBounds.center.y);

			tooltipBackground.transform.localPosition = new Vector3(Mathf.Round((_tooltipBounds.min.x + _tooltipBounds.max.x) / 2), Mathf.Round((_tooltipBounds.min.y + _tooltipBounds.max.y) / 2), 0f) + _anchorPosition;
			_tooltip.transform.localPosition += _anchorPosition;
		}

		public void RemoveTooltip()
		{
			HideTooltip();
		}

		/// <summary>
		/// Unsubscribes from the control before hiding, so a destroyed controller gets no further
		/// pointer events.
		/// </summary>
		void OnDestroy()
		{
			if(mouseResponder != null)
				mouseResponder.RemoveInputDelegate(MouseInput);
			HideTooltip();
		}

		public enum AnchorPos
		{
			TopLeft,
			TopCenter,
			TopRight,
			MiddleLeft,
			MiddleCenter,
			MiddleRight,
			BottomLeft,
			BottomCenter,
			BottomRight
		}
	}
}
