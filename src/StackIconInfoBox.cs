/*
 * Animates a message box and progress bar together between an expanded length of 2 and a collapsed
 * length of 0.5, drawing both only while expanded in staging mode. Expand and Collapse record the
 * current length as the start, set a target and reset t. Update then eases toward the target each
 * frame. Delayed calls show the text after expanding and deactivate the object after collapsing.
 */
using UnityEngine;

public class StackIconInfoBox : MonoBehaviour
{
	public MessageBox msgBox ;
	public ProgressBar progressBar ;

	public bool expanded = false;
	public bool collapsed = false;
	public float t = 0;
	public float lastLength = 1f;
	public float length = 1f;
	public float tgtLength = 1f;

	void Awake()
	{
		msgBox.draw = false;
		progressBar.draw = false;
		msgBox.SetLength(length);
		progressBar.SetLength(length);
		msgBox.offset = msgBoxPos;
		progressBar.offset = pBarPos;
		transform.localScale = new Vector3(0,1,1);
		expanded = false;
		collapsed = true;
	}

	public Vector3 msgBoxPos;
	public Vector3 pBarPos;

	void Update()
	{
		if (!Mathfx.Approx(length, tgtLength, 0.0001f))
		{
			// t grows by five per second, and the ease runs from lastLength, which stays fixed
			// until the next Expand or Collapse.
			length = Mathfx.Berp(lastLength, tgtLength, t += Time.deltaTime*5);
			SetLength(length);
		}
		else
			if (length != tgtLength)
			{
				length = tgtLength;
				SetLength(length);
				t = 0;
			}

		msgBox.draw = expanded && FlightUIModeController.Instance.Mode == FlightUIMode.STAGING;
		progressBar.draw = expanded && FlightUIModeController.Instance.Mode == FlightUIMode.STAGING;
	}

	public void Expand()
	{
		expanded = true;
		collapsed = false;
		Invoke("endExpand", 0.2f);
		gameObject.SetActive(true);
		lastLength = length;
		tgtLength = 2;
		t = 0;
	}

	public void Collapse()
	{
		// Cancelling stops a pending text reveal from turning text back on mid-collapse.
		if (IsInvoking("endExpand"))
			CancelInvoke("endExpand");
		collapsed = true;
		msgBox.drawText = false;
		lastLength = length;
		tgtLength = 0.5f;
		t = 0;
		Invoke("endCollapse", 0.1f);
	}

	public void CollapseImmediate()
	{
		msgBox.drawText = false;
		length = 0.5f;
		lastLength = length;
		tgtLength = 0.5f;
		SetLength(length);
		// Skips the 0.1 second delay, hiding the object at once.
		endCollapse();
	}

	void endExpand()
	{
		msgBox.drawText = true;
	}

	void endCollapse()
	{
		expanded = false;
		gameObject.SetActive(false);
	}

	void OnDestroy()
	{
		// Cancel all delays for object destroy
		if (IsInvoking())
			CancelInvoke();
	}

	public void SetLength(float length)
	{
		msgBox.SetLength(length);
		progressBar.SetLength(length);
	}

	public float Length
	{
		get
		{
			// Scales the message box length by its pixel length over screen width before comparing
			// it with the progress bar length.
			return Mathf.Max(msgBox.Length * (msgBox.pixelLength / Screen.width), progressBar.Length);
		}
	}
}
