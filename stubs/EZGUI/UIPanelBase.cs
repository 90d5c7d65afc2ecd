// Stands in for the EZ GUI library's UIPanelBase: a panel sliding in or out a screen's width.
using UnityEngine;

public class UIPanelBase : MonoBehaviour
{
	public int index;
	public float transitionDuration = 0.5f;
	protected bool m_started;
	private Vector3 home, from, to;
	private float t = 1f;

	public bool IsTransitioning
	{
		get { return this.t < 1f; }
	}

	public virtual void Start()
	{
		if (this.m_started)
		{
			return;
		}
		this.m_started = true;
		this.home = this.transform.localPosition;
	}

	public void StartTransition(UIPanelManager.SHOW_MODE mode)
	{
		this.Start();
		Vector3 side = new Vector3(mode.ToString().EndsWith("RIGHT") ? Screen.width : -Screen.width, 0f, 0f);
		bool slideIn = mode.ToString().StartsWith("SLIDE");
		this.from = slideIn ? this.home + side : this.transform.localPosition;
		this.to = slideIn ? this.home : this.home + side;
		this.t = 0f;
	}

	private void Update()
	{
		if (this.t < 1f)
		{
			this.t = Mathf.Min(1f, this.t + Time.deltaTime / this.transitionDuration);
			this.transform.localPosition = Vector3.Lerp(this.from, this.to, this.t);
		}
	}
}
