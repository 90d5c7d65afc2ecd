using UnityEngine;

namespace KSP.UI.Dialogs
{
	// The scanner window, one at a time: the vessel's body and its biome map, which the player pans.
	public class NBSDialog : MonoBehaviour
	{
		private static NBSDialog instance;
		public Vessel vessel;
		// How far the map, twice as wide as its view, is panned: 0 its left half, 1 its right.
		public float mapPosition;
		private Rect windowRect = new Rect(100f, 100f, 420f, 290f);

		public static bool isDisplaying
		{
			get
			{
				return NBSDialog.instance != null;
			}
		}

		public static NBSDialog Display(Vessel vessel)
		{
			if (NBSDialog.instance == null)
			{
				NBSDialog.instance = new GameObject("NBSDialog").AddComponent<NBSDialog>();
			}
			NBSDialog.instance.vessel = vessel;
			return NBSDialog.instance;
		}

		public static void Close()
		{
			Object.DestroyImmediate(NBSDialog.instance.gameObject);
			NBSDialog.instance = null;
		}

		public static void ResetMapPosition()
		{
			NBSDialog.instance.mapPosition = 0f;
		}

		private void OnGUI()
		{
			this.windowRect = GUILayout.Window(base.GetInstanceID(), this.windowRect, this.DrawWindow, "Scanner: " + this.vessel.name);
		}

		private void DrawWindow(int id)
		{
			CelestialBody body = this.vessel.mainBody;
			GUILayout.Label(body.bodyName);
			if (body.BiomeMap == null)
			{
				GUILayout.Label("No biome map");
			}
			else
			{
				Graphics.DrawTexture(new Rect(this.windowRect.x + 10f - this.mapPosition * 400f, this.windowRect.y + 45f, 800f, 200f), body.BiomeMap, new Rect(0f, 0f, 1f, 1f), 0, 0, 0, 0, Color.white);
				GUILayout.Space(210f);
				GUILayout.BeginHorizontal();
				if (GUILayout.Button("<"))
				{
					this.mapPosition = Mathf.Clamp01(this.mapPosition - 0.25f);
				}
				if (GUILayout.Button(">"))
				{
					this.mapPosition = Mathf.Clamp01(this.mapPosition + 0.25f);
				}
				GUILayout.EndHorizontal();
			}
			GUI.DragWindow();
		}
	}
}
