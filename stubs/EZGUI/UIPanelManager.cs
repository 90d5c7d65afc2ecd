// Stands in for the EZ GUI library's UIPanelManager: the panels under it and their transitions.
using System.Collections.Generic;
using UnityEngine;

public class UIPanelManager : MonoBehaviour
{
	public enum MENU_DIRECTION
	{
		RIGHT_OR_DOWN, LEFT_OR_UP, AUTO
	}

	public enum SHOW_MODE
	{
		SLIDE_FROM_RIGHT, SLIDE_FROM_LEFT, EXIT_RIGHT, EXIT_LEFT
	}

	public UIPanelBase initialPanel;
	public bool circular, linearNavigation, deactivateAllButInitialAtStart;
	public List<UIPanelBase> panels = new List<UIPanelBase>();
	protected UIPanelBase curPanel;
	protected List<UIPanelBase> breadcrumbs = new List<UIPanelBase>();
	protected bool m_started;

	protected void ScanChildren()
	{
		for (int i = 0; i < this.transform.childCount; i++)
		{
			UIPanelBase panel = this.transform.GetChild(i).GetComponent<UIPanelBase>();
			if (panel != null && !this.panels.Contains(panel))
			{
				this.panels.Add(panel);
			}
		}
		this.panels.Sort((a, b) => a.index.CompareTo(b.index));
	}

	protected void StartAndTrack(UIPanelBase panel, SHOW_MODE mode)
	{
		panel.StartTransition(mode);
	}
}
