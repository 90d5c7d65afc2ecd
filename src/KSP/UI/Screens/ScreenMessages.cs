/*
 * PostScreenMessage goes through the static Instance, so a ScreenMessages component must have
 * woken first; Update prunes expired messages by Time.time and OnGUI lays out what remains.
 */
using System.Collections.Generic;
using UnityEngine;

namespace KSP.UI.Screens
{
	/// <summary>
	/// The values index the four-slot row counter in OnGUI, so a new style needs that array
	/// enlarged.
	/// </summary>
	public enum ScreenMessageStyle
	{
		UPPER_LEFT,
		UPPER_CENTER,
		UPPER_RIGHT,
		LOWER_CENTER
	}

	public class ScreenMessage
	{
		public string message;
		public float duration;
		public float startTime;
		public ScreenMessageStyle style;
	}

	// The flight scene's messages: each is drawn for its duration, stacked in its style's place.
	public class ScreenMessages : MonoBehaviour
	{
		public static ScreenMessages Instance;
		public List<ScreenMessage> messages = new List<ScreenMessage>();

		private void Awake()
		{
			ScreenMessages.Instance = this;
		}

		public static ScreenMessage PostScreenMessage(string message, float duration, ScreenMessageStyle style)
		{
			ScreenMessage screenMessage = new ScreenMessage { message = message, duration = duration, startTime = Time.time, style = style };
			ScreenMessages.Instance.messages.Add(screenMessage);
			return screenMessage;
		}

		private void Update()
		{
			this.messages.RemoveAll((ScreenMessage m) => Time.time >= m.startTime + m.duration);
		}

		private void OnGUI()
		{
			int[] rows = new int[4];
			foreach (ScreenMessage m in this.messages)
			{
				// Post-increment: the first message of a style gets row 0 and the next row 1, in
				// list order.
				int row = rows[(int)m.style]++;
				float x = m.style == ScreenMessageStyle.UPPER_LEFT ? 0f : m.style == ScreenMessageStyle.UPPER_RIGHT ? Screen.width - 600f : (Screen.width - 600f) / 2f;
				// Rows step 30 pixels: lower-centre stacks upward from 100 above the bottom, the
				// rest downward from 70, so upper row 2 sits at y 130.
				float y = m.style == ScreenMessageStyle.LOWER_CENTER ? Screen.height - 100f - row * 30f : 70f + row * 30f;
				GUI.Label(new Rect(x, y, 600f, 30f), m.message, GUI.skin.label);
			}
		}
	}
}
