/*
 * Panel manager that, when deactivateAllButInitialAtStart is set, keeps only the shown panel
 * active. Start is a coroutine that waits one frame before it deactivates every panel except the
 * initial one. BringIn works out the slide directions and reactivates the target panel if it was
 * inactive. It also starts deactivateLateAjax, which waits until no panel is transitioning and
 * then deactivates every panel except curPanel.
 */
using System.Collections;
using UnityEngine;

[AddComponentMenu("EZ GUI/Management/Panel Manager (Brametro)")]
public class BrametroPanelManager : UIPanelManager
{
    private new IEnumerator Start()
    {
        if (!m_started)
        {
            m_started = true;
            ScanChildren();
            if (initialPanel != null)
            {
                curPanel = initialPanel;
                breadcrumbs.Add(curPanel);
            }
            if (circular)
            {
                linearNavigation = true;
            }
            if (deactivateAllButInitialAtStart)
            {
                // The other panels are deactivated one frame after Start begins, not in the same
                // frame.
                yield return null;
                for (int i = 0; i < panels.Count;i++ )
                {
                    if (panels[i] != initialPanel)
                    {
                        if(panels[i] != curPanel)
                        {
                            panels[i].gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
        yield break;
    }
    public void BringIn(UIPanelBase panel, MENU_DIRECTION dir)
    {
        // This coroutine starts before the same-panel check, so it runs even when the panel is
        // already current; it waits at least a frame, so it sees the curPanel assigned below.
        StartCoroutine("deactivateLateAjax");

        if (curPanel == panel)
        {
            return;
        }

        // AUTO compares panel indices. For example, current index 2 and target 5 gives
        // RIGHT_OR_DOWN, so the old panel exits left and the new one slides in from the right;
        // target 1 gives LEFT_OR_UP. With no current panel the default is RIGHT_OR_DOWN.
        if(dir==MENU_DIRECTION.AUTO)
        {
            if (curPanel != null)
            {
                if (curPanel.index <= panel.index)
                {
                    dir = MENU_DIRECTION.RIGHT_OR_DOWN;
                }
                else
                {
                    dir = MENU_DIRECTION.LEFT_OR_UP;
                }
            }
            else
            {
                dir = MENU_DIRECTION.RIGHT_OR_DOWN;
            }
        }

        // Every direction other than RIGHT_OR_DOWN, LEFT_OR_UP included, gets the exit-right and
        // slide-from-left pair.
        UIPanelManager.SHOW_MODE outMode = ((dir == UIPanelManager.MENU_DIRECTION.RIGHT_OR_DOWN) ? UIPanelManager.SHOW_MODE.EXIT_LEFT : UIPanelManager.SHOW_MODE.EXIT_RIGHT);
        UIPanelManager.SHOW_MODE inMode = ((dir == UIPanelManager.MENU_DIRECTION.RIGHT_OR_DOWN) ? UIPanelManager.SHOW_MODE.SLIDE_FROM_RIGHT : UIPanelManager.SHOW_MODE.SLIDE_FROM_LEFT);
        if (curPanel != null)
        {
            this.StartAndTrack(curPanel, outMode);
        }
        curPanel = panel;
        breadcrumbs.Add(curPanel);
        if (deactivateAllButInitialAtStart)
        {
            // A panel deactivated earlier is started and made active again before its transition
            // begins, so it can animate in.
            if (!curPanel.gameObject.activeSelf)
            {
                curPanel.Start();
                curPanel.gameObject.SetActive(true);
            }
        }
        this.StartAndTrack(curPanel, inMode);
    }

    // Once BringIn's transitions have run, only the current panel stays active.
    private IEnumerator deactivateLateAjax()
    {
        if (!deactivateAllButInitialAtStart)
        {
            yield break;
        }
        // Skipping a frame lets the transitions started in BringIn show up as IsTransitioning
        // before polling begins.
        yield return null;
        while (panels.Exists(p => p.IsTransitioning))
        {
            yield return null;
        }
        for (int i = 0; i < panels.Count; i++)
        {
            if (panels[i] != curPanel)
            {
                panels[i].gameObject.SetActive(false);
            }
        }
    }
}
