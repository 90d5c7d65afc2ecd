// Stands in for the EZ GUI library's EZScreenPlacement and IUseCamera: puts an object at a screen position.
using UnityEngine;

public interface IUseCamera
{
	Camera RenderCamera { get; set; }
	void UpdateCamera();
}

public class EZScreenPlacement : MonoBehaviour, IUseCamera
{
	public class RelativeTo
	{
		public EZScreenPlacement Script;

		public RelativeTo(EZScreenPlacement script)
		{
			this.Script = script;
		}

		public RelativeTo(EZScreenPlacement script, RelativeTo other) : this(script)
		{
		}
	}

	public Camera renderCamera;
	// Pixels from the screen's top left (y up), or from relativeObject's screen point; z is depth.
	public Vector3 screenPos;
	public Transform relativeObject;
	public RelativeTo relativeTo;
	protected bool m_awake, m_started;
	private float screenHeight;

	public Camera RenderCamera
	{
		get { return this.renderCamera; }
		set { this.renderCamera = value; }
	}

	public void Start()
	{
		this.m_started = true;
		if (this.renderCamera == null)
		{
			this.renderCamera = Camera.main;
		}
		this.UpdateCamera();
	}

	public void UpdateCamera()
	{
		this.UpdateRenderCameraSize();
		this.PositionOnScreen();
	}

	public void UpdateRenderCameraSize()
	{
		this.screenHeight = Screen.height;
	}

	public void PositionOnScreen()
	{
		Vector3 origin = this.relativeObject != null ? this.renderCamera.WorldToScreenPoint(this.relativeObject.position) : new Vector3(0f, this.screenHeight, 0f);
		this.transform.position = this.renderCamera.ScreenToWorldPoint(origin + this.screenPos);
	}
}
