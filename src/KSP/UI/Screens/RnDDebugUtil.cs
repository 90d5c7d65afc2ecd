/*
 * A debug window that toggles the tech tree's overlays; Init must run before DrawWindow, and
 * Terminate clears every overlay.
 */
using System;
using UnityEngine;

namespace KSP.UI.Screens
{
	public class RnDDebugUtil
	{
		private RDTechTree techTree;
		private int columns;

		public void Init(RDTechTree techTree, float width)
		{
			this.techTree = techTree;
			// One column per 120 pixels of width, at least one: 360 gives 3, while 100 gives 0 and
			// so 1.
			this.columns = Mathf.Max(1, (int)(width / 120f));
		}

		public void DrawWindow(int id)
		{
			string[] names = Enum.GetNames(typeof(RDTechTree.Overlays));
			this.techTree.overlays = GUIUtil.EnumFlagField<RDTechTree.Overlays>("Overlays:", this.techTree.overlays, names.Length, this.columns,
				(int i) => (RDTechTree.Overlays)(1 << i), (int i) => names[i], (t) => (int)t, (i) => (RDTechTree.Overlays)i);
			GUI.DragWindow();
		}

		public void Terminate()
		{
			this.techTree.overlays = 0;
		}
	}
}
