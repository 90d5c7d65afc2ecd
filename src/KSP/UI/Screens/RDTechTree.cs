/*
 * Draws each tech node as a boxed title every GUI pass, plus the overlays chosen by flag bits: the
 * tech ID under the box, the science cost over it, and a debug ray from each parent's centre.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace KSP.UI.Screens
{
	public class RDNode
	{
		public string techID;
		public string title;
		public int scienceCost;
		public Rect rect;
		public List<RDNode> parents = new List<RDNode>();
	}

	public class RDTechTree : MonoBehaviour
	{
		[Flags]
		public enum Overlays
		{
			/// <summary>
			/// Each value is 1 &lt;&lt; its declared position; RnDDebugUtil relies on that to map a
			/// name index to its flag, so keep this order and the powers of two.
			/// </summary>
			TechIDs = 1,
			ScienceCosts = 2,
			Links = 4
		}

		public List<RDNode> nodes = new List<RDNode>();
		public Overlays overlays;

		private void OnGUI()
		{
			foreach (RDNode node in this.nodes)
			{
				GUI.Label(node.rect, node.title, GUI.skin.box);
				if ((this.overlays & Overlays.TechIDs) != 0)
					GUI.Label(new Rect(node.rect.x, node.rect.yMax, node.rect.width, 20f), node.techID, GUI.skin.label);
				if ((this.overlays & Overlays.ScienceCosts) != 0)
					GUI.Label(new Rect(node.rect.x, node.rect.y - 20f, node.rect.width, 20f), node.scienceCost + " science", GUI.skin.label);
				if ((this.overlays & Overlays.Links) != 0)
				{
					foreach (RDNode parent in node.parents)
						Debug.DrawRay(parent.rect.center, node.rect.center - parent.rect.center, Color.green);
				}
			}
		}
	}
}
