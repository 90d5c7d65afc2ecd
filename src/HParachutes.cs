/*
 * Deploys a parachute in stages. Activation arms it, right away if still connected and otherwise
 * after autoDeployDelay. deploy() then keeps rescheduling itself until static pressure and speed
 * are high enough, and moves to the semi-deployed state. The physics step opens the chute fully
 * below deployAltitude, but only once the canopy has reached its semi-deployed scale.
 * deploymentState indexes both canopyScales and dragValues (0 stowed, 1 semi, 2 full, 3 finished),
 * and each step eases canopy scale and maximum_drag toward the current entry. Near-zero speed or
 * an explosion ends it: drag goes back to closed and the canopy is destroyed.
 */
using System;
using UnityEngine;

public class HParachutes : Part
{
	private Transform canopy;

	private Transform cone;

	private int deploymentState;

	public bool useAGL;

	public float closedDrag;

	public float semiDeployedDrag;

	public float fullyDeployedDrag;

	private FXGroup deployFx;

	/// <summary>
	/// Indexed by deploymentState. Only entry 0 keeps this initializer; onPartStart overwrites
	/// entries 1 and 2 from the model's own scale.
	/// </summary>
	private Vector3[] canopyScales = new Vector3[]
	{
		-Vector3.one * 0.0001f,
		new Vector3(0.001f, 0.001f, 1f),
		Vector3.one
	};

	/// <summary>
	/// Filled in onPartStart from the three public drag fields, in the same 0/1/2 order as
	/// canopyScales.
	/// </summary>
	private float[] dragValues = new float[3];

	public float minVsToDeploy = -5f;

	public float autoDeployDelay = 3f;

	public float minAirPressureToOpen = 0.01f;

	public float deployAltitude = 3000f;

	protected override void onPartLoad()
	{
		this.deployFx = new FXGroup("Deploy");
		this.fxGroups.Add(this.deployFx);
	}

	protected override void onPartStart()
	{
		this.deploymentState = 0;
		this.canopy = base.FindModelTransform("model");
		this.cone = base.FindModelTransform("Cone");
		// Both targets come from the model's original scale, so they must be read before the next
		// line replaces it with the stowed scale.
		this.canopyScales[1] = new Vector3(0.01f, 0.01f, -this.canopy.localScale.z);
		this.canopyScales[2] = -this.canopy.localScale;
		this.canopy.localScale = this.canopyScales[0];
		this.stackIcon.SetIcon(DefaultIcons.PARACHUTES);
		this.dragValues[0] = this.closedDrag;
		this.dragValues[1] = this.semiDeployedDrag;
		this.dragValues[2] = this.fullyDeployedDrag;
		this.maximum_drag = this.dragValues[0];
		this.deployFx = base.findFxGroup("Deploy");
		this.ActivatesEvenIfDisconnected = true;
	}

	protected override bool onPartActivate()
	{
		// When disconnected, Unity's Invoke calls deploy by name after autoDeployDelay seconds, so
		// the string must match the method name.
		if (this.connected)
		{
			this.deploy();
		}
		else
		{
			this.stackIcon.SetIconColor(XKCDColors.LightCyan);
			base.Invoke("deploy", this.autoDeployDelay);
		}
		return true;
	}

	private void deploy()
	{
		// Too little pressure, or too little speed, reschedules another try after autoDeployDelay,
		// so this polls until conditions hold; once the state leaves 0 it stops rescheduling.
		if (FlightGlobals.getStaticPressure(base.transform.position) > this.minAirPressureToOpen)
		{
			if (this.deploymentState == 0)
			{
				// Adds the two squared magnitudes rather than squaring their sum: speeds of 0.6
				// and 0.6 give 0.72, below 1, so it waits.
				if (this.Rigidbody.velocity.sqrMagnitude + Krakensbane.GetFrameVelocityV3f().sqrMagnitude > 1f)
				{
					this.cone.gameObject.SetActive(false);
					this.deploymentState = 1;
					this.stackIcon.SetIconColor(XKCDColors.BrightYellow);
				}
				else
				{
					base.Invoke("deploy", this.autoDeployDelay);
				}
			}
		}
		else
		{
			this.stackIcon.SetIconColor(XKCDColors.LightCyan);
			base.Invoke("deploy", this.autoDeployDelay);
		}
	}

	protected override void onPartFixedUpdate()
	{
		// States 0 and 3 return here, so the canopy animation below only runs in states 1 and 2.
		switch (this.deploymentState)
		{
		case 0:
			return;
		case 1:
			if (this.useAGL)
			{
				Debug.DrawRay(base.transform.position, (Vector3)(-FlightGlobals.getUpAxis(base.transform.position) * this.deployAltitude));
			}
			// Layer mask 32768 is bit 15. The plain altitude test applies whether or not useAGL is
			// set.
			if ((this.useAGL && Physics.Raycast(base.transform.position, (Vector3)(-FlightGlobals.getUpAxis(base.transform.position)), this.deployAltitude, 32768)) || FlightGlobals.getAltitudeAtPos(base.transform.position) < this.deployAltitude)
			{
				// Unity's Vector3 == is approximate, so full deployment waits until the eased
				// scale has practically reached the semi-deployed target.
				if (this.canopy.localScale == this.canopyScales[1])
				{
					this.stackIcon.SetIconColor(XKCDColors.RadioactiveGreen);
					this.deployFx.Burst();
					this.deploymentState = 2;
				}
			}
			if (this.Rigidbody.velocity.sqrMagnitude + Krakensbane.GetFrameVelocityV3f().sqrMagnitude < 1f)
			{
				this.deactivate();
				this.maximum_drag = this.dragValues[0];
				this.deploymentState = 3;
			}
			break;
		case 2:
			if (this.Rigidbody.velocity.sqrMagnitude + Krakensbane.GetFrameVelocityV3f().sqrMagnitude < 1f)
			{
				this.deactivate();
				this.maximum_drag = this.dragValues[0];
				this.deploymentState = 3;
			}
			break;
		case 3:
			return;
		}
		// The state may have become 3 earlier in this step, which the < 3 test below excludes.
		if (this.deploymentState > 0)
		{
			if (this.canopy != null && this.deploymentState < 3)
			{
				// Points the canopy along the total velocity, then adds a wobble of roughly ±5
				// degrees per axis; the 0/8/16 offsets make each axis use different noise.
				this.canopy.rotation = Quaternion.LookRotation((Vector3)(this.Rigidbody.velocity + Krakensbane.GetFrameVelocity()).normalized, base.transform.forward);
				this.canopy.Rotate(new Vector3(10f * (Mathf.PerlinNoise(Time.time, 0f) - 0.5f), 10f * (Mathf.PerlinNoise(Time.time, 8f) - 0.5f), 10f * (Mathf.PerlinNoise(Time.time, 16f) - 0.5f)));
				// In FixedUpdate, Time.deltaTime is the fixed step. At 0.02 s the factor is 0.1,
				// so scale and drag close 10% of the remaining gap each step.
				this.canopy.localScale = Vector3.Lerp(this.canopy.localScale, this.canopyScales[this.deploymentState], 5f * Time.deltaTime);
				this.maximum_drag = Mathf.Lerp(this.maximum_drag, this.dragValues[this.deploymentState], 5f * Time.deltaTime);
			}
		}
	}

	protected override void onPartDeactivate()
	{
		this.stackIcon.SetIconColor(XKCDColors.SlateGrey);
		if (this.canopy)
		{
			UnityEngine.Object.Destroy(this.canopy.gameObject);
		}
	}

	protected override void onDecouple(float breakForce)
	{
		if (breakForce > 0f)
		{
			this.stackIcon.SetIconColor(XKCDColors.BurntRed);
		}
	}

	protected override void onPartExplode()
	{
		// Same shutdown as when the chute comes to rest: deactivate, closed drag, final state.
		this.deactivate();
		this.maximum_drag = this.dragValues[0];
		this.deploymentState = 3;
	}

	public override string OnGetStats()
	{
		return "Fully deployed drag: " + this.fullyDeployedDrag;
	}
}
