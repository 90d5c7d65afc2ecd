/*
 * Places a UI object on screen against a camera chosen at runtime. Awake sets up relativeTo only
 * once, guarded by m_awake. Reposition looks up the camera again, runs Start if it has not run yet
 * and refreshes the camera size. If the relative object also has this component, that object is
 * repositioned first, so this one is placed against its updated position before PositionOnScreen
 * runs.
 */
using UnityEngine;

[AddComponentMenu("EZ GUI/Utility/EZ Screen Placement(Brametro)")]
public class BrametroEZScreenPlacement : EZScreenPlacement
{
    private void Awake()
    {
        if (m_awake)
        {
            return;
        }
        m_awake = true;
        FindCamera();
        if (relativeTo == null)
        {
            relativeTo = new RelativeTo(this);
        }
        else if (relativeTo.Script != this)
        {
            relativeTo = new RelativeTo(this, relativeTo);
        }
    }

    private void FindCamera()
    {
        // A camera supplied by an IUseCamera component on the same object comes first; the
        // fallback below runs only when that leaves renderCamera null.
        IUseCamera component = (IUseCamera)GetComponent(typeof(IUseCamera));
        if (component != null)
        {
            renderCamera = component.RenderCamera;
        }
        if (renderCamera == null)
        {
            renderCamera = Camera.main;
            // Camera.main is the default, but any camera named GUICamera or GUICameraUI replaces
            // it; if several match, the last one in Camera.allCameras wins.
            for (int i = 0; i < Camera.allCameras.Length; i++)
            {
                if (Camera.allCameras[i].name == "GUICamera" || Camera.allCameras[i].name == "GUICameraUI")
                {
                    renderCamera = Camera.allCameras[i];
                }
            }
        }
    }
    public void Reposition()
    {
        FindCamera();
        if (!m_started)
        {
            Start();
        }
        UpdateRenderCameraSize();
        if (relativeObject != null)
        {
            BrametroEZScreenPlacement component = relativeObject.GetComponent<BrametroEZScreenPlacement>();
            if (component != null)
            {
                component.Reposition();
            }
        }
        PositionOnScreen();
    }
}
