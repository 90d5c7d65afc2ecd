/*
 * Builds an RnDDebugUtil in Start, hands its drawing to a draggable GUILayout window every OnGUI
 * pass, and calls Terminate on destroy.
 */
using UnityEngine;

namespace KSP.UI.Screens
{
    public class RnDDebugUtilHost : MonoBehaviour
    {
        private int windowId;
        private Rect windowRect;

        private RnDDebugUtil debugUtil;

        public RDTechTree techTree;

        public float wWidth = 380f;

        private void Start()
        {
            // The instance ID gives this window an ID that differs from other objects' windows.
            windowId = GetInstanceID();
            windowRect = new Rect(10f, Screen.height - 300, 360f, 300f);

            debugUtil = new RnDDebugUtil();
            debugUtil.Init(techTree, wWidth);
        }

        private void OnGUI()
        {
            // Storing the returned Rect keeps the user's dragged position across frames.
            windowRect = GUILayout.Window(windowId, windowRect, DrawWindow,
                "Tech Tree Overlays", GUILayout.Width(wWidth));
        }

        private void DrawWindow(int id)
        {
            debugUtil.DrawWindow(id);
        }

        private void OnDestroy()
        {
            debugUtil.Terminate();
        }
    }
}
