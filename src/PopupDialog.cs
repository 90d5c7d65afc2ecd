/*
 * SpawnPopupDialog makes a GameObject carrying the dialog and a window centred between the
 * anchors; each GUI pass draws the message and one button per DialogGUIButton option, skipping
 * other option types.
 */
using UnityEngine;

public class UISkinDef
{
	public string name;
}

public class DialogGUIBase
{
}

public class DialogGUIButton : DialogGUIBase
{
	public string text;
	public Callback onSelected;

	public DialogGUIButton(string text, Callback onSelected)
	{
		this.text = text;
		this.onSelected = onSelected;
	}
}

public class MultiOptionDialog
{
	public string message;
	public string title;
	public UISkinDef skin;
	public DialogGUIBase[] Options;

	public MultiOptionDialog(string message, string title, UISkinDef skin, params DialogGUIBase[] options)
	{
		this.message = message;
		this.title = title;
		this.skin = skin;
		this.Options = options;
	}
}

// A window with a message and buttons; a pressed button runs its callback and closes the window.
public class PopupDialog : MonoBehaviour
{
	public MultiOptionDialog dialogToDisplay;
	private Rect windowRect;
	private string title;

	public static PopupDialog SpawnPopupDialog(Vector2 anchorMin, Vector2 anchorMax, MultiOptionDialog dialog, bool persistAcrossScenes, UISkinDef skin, bool isModal = true, string titleExtra = "")
	{
		PopupDialog popup = new GameObject(dialog.title).AddComponent<PopupDialog>();
		popup.dialogToDisplay = dialog;
		popup.title = dialog.title + titleExtra;
		// Anchors are screen fractions averaged to a centre: both at 0.5 on a 1920 by 1080 screen
		// put the 300 by 100 window at x 810, y 490.
		popup.windowRect = new Rect((float)Screen.width * (anchorMin.x + anchorMax.x) / 2f - 150f, (float)Screen.height * (anchorMin.y + anchorMax.y) / 2f - 50f, 300f, 100f);
		return popup;
	}

	private void OnGUI()
	{
		// The instance ID keeps several open popups apart, and storing the returned rect keeps the
		// window where it was dragged.
		this.windowRect = GUILayout.Window(base.GetInstanceID(), this.windowRect, new GUI.WindowFunction(this.DrawWindow), this.title);
	}

	private void DrawWindow(int id)
	{
		GUILayout.Label(this.dialogToDisplay.message);
		foreach (DialogGUIBase option in this.dialogToDisplay.Options)
		{
			DialogGUIButton button = option as DialogGUIButton;
			if (button != null && GUILayout.Button(button.text))
			{
				// The callback runs first; Destroy waits until after the frame, so the rest of
				// this pass still draws.
				button.onSelected();
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}
}
