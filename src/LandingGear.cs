/*
 * Runs a retractable wheeled gear as a GearStates machine. Right-click events or vessel gear
 * up/down start a transition, and the transition ends when the shock animation stops playing. A
 * child GameObject carrying a WheelCollider is built from the public tuning fields at flight start
 * or joint reset, and destroyed while joints are disabled. Each unpacked physics step with a
 * collider keeps the gear object aligned to the model pivot and spins the wheel mesh by the
 * collider's rpm. The same step follows the ground with the suspension pivot, applies brake
 * torque, and refreshes drag, events and icon colour for the state. No state transition happens
 * while the collider is missing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LandingGear : Part
{
	public enum GearStates
	{
		RETRACTED,
		DEPLOYED,
		DEPLOYING,
		RETRACTING,
		BROKEN
	}

	public WheelCollider wheelCollider;

	public JointSpring jointSpring;

	public float animationTime;

	public float animationSpeed;

	public Vector3 suspensionOffset;

	public Transform wheelPivot;

	public Transform gearPivot;

	public Transform suspensionPivot;

	public Rigidbody rigidbodyTest;

	private WheelHit groundHit;

	public float deployedTime;

	public GameObject Gear;

	public float suspensionTarget;

	public Animation Anim;

	public HingeJoint gearHinge;

	public string gearObject = "GearPivot";

	public string wheelObject = "wheel";

	public string suspensionObject = "suspension_pivot";

	public float restitutionTorque = 2.5f;

	/// <summary>
	/// Clamp bounds on the suspension pivot's local z. The extension limit is the lower, more
	/// negative bound.
	/// </summary>
	public float suspensionExtensionLimit = -0.3512708f;

	public float suspensionCompressionLimit = -0.1737663f;

	public float angleOffset = 90f;

	public Vector3 angleOffsetAxis = new Vector3(1f, 0f, 0f);

	public Vector3 wheelRotationAxis = new Vector3(0f, 0f, 1f);

	public string animationName = "shockExtend";

	public float stowedDragMin = 0.1f;

	public float stowedDragMax = 0.1f;

	public float deployedDragMin = 0.7f;

	public float deployedDragMax = 0.7f;

	public float fExteremumSlip = 1f;

	public float fExteremumValue = 15000f;

	public float fAsymptoteSlip = 2f;

	public float fAsymptoteValue = 7000f;

	public float fStiffness = 0.11f;

	public float sExteremumSlip = 1f;

	public float sExteremumValue = 10000f;

	public float sAsymptoteSlip = 2f;

	public float sAsymptoteValue = 2000f;

	public float sStiffness = 0.01f;

	/// <summary>
	/// Normalized animation time treated as fully retracted; deployedTime plays the same role for
	/// the deployed pose.
	/// </summary>
	public float retractedTime = 1f;

	public string brakeKey = "space";

	public LandingGear.GearStates gearState = LandingGear.GearStates.DEPLOYED;

	public float wheelRadius = 0.225f;

	public float suspensionDistance = 0.875f;

	public float suspensionSpring = 1000f;

	public float suspensionDamper = 25000f;

	public float BrakeTorque = 100f;

	public float MaximumSteeringAngle = 2f;

	public float WheelMass = 1f;

	/// <summary>
	/// Applied once per physics step, so the pivot halves its distance to the rest offset each step
	/// when not on the ground.
	/// </summary>
	private float suspensionLerpFactor = 0.5f;

	[KSPEvent(guiName = "Lower", guiActive = true)]
	private void LowerLandingGear()
	{
		// Lowering plays the shock animation backwards from retractedTime. Raising plays it
		// forwards from deployedTime. onPartFixedUpdate ends either transition.
		if (this.gearState != LandingGear.GearStates.RETRACTED)
		{
			return;
		}
		Animation gearAnimation = base.GetComponentInChildren<Animation>();
		if (gearAnimation != null)
		{
			gearAnimation[this.animationName].speed = -1f;
			gearAnimation[this.animationName].normalizedTime = this.retractedTime;
			gearAnimation[this.animationName].enabled = true;
			gearAnimation.Play(this.animationName);
		}
		this.gearState = LandingGear.GearStates.DEPLOYING;
	}

	[KSPEvent(guiName = "Raise", guiActive = true)]
	private void RaiseLandingGear()
	{
		if (this.gearState != LandingGear.GearStates.DEPLOYED)
		{
			return;
		}
		Animation gearAnimation = base.GetComponentInChildren<Animation>();
		if (gearAnimation != null)
		{
			gearAnimation[this.animationName].speed = 1f;
			gearAnimation[this.animationName].normalizedTime = this.deployedTime;
			gearAnimation[this.animationName].enabled = true;
			gearAnimation.Play(this.animationName);
		}
		this.gearState = LandingGear.GearStates.RETRACTING;
	}

	protected override void onPartStart()
	{
		this.stackIcon.SetIcon(DefaultIcons.LANDING_LEG);
		this.physicalSignificance = Part.PhysicalSignificance.NONE;
		this.wheelPivot = base.FindModelTransform(this.wheelObject);
		this.suspensionPivot = base.FindModelTransform(this.suspensionObject);
		this.gearPivot = base.FindModelTransform(this.gearObject);
		// A missing transform marks the part as unavailable and skips all state and animation
		// setup below.
		if (this.gearPivot == null || this.suspensionPivot == null || this.wheelPivot == null)
		{
			Debug.LogError("HX128 Landing Gear: A transform object of the model is not set up correctly");
			this.partInfo.amountAvailable = 0;
		}
		else
		{
			this.Anim = base.GetComponentInChildren<Animation>();
			if (this.Anim == null)
			{
				Debug.LogError("HX128 Landing Gear: Unable to locate animation object in the model transform. Did you forget to setup the animation?");
				this.partInfo.amountAvailable = 0;
			}
			else
			{
				// Holds the animation still (speed 0) at the stored state's end pose and shows
				// only the event that fits that state.
				switch (this.gearState)
				{
				case LandingGear.GearStates.RETRACTED:
					this.stackIcon.SetIconColor(XKCDColors.LightLightGreen);
					if (this.Anim != null)
					{
						this.Anim[this.animationName].normalizedTime = this.retractedTime;
						this.Anim[this.animationName].enabled = true;
						this.Anim[this.animationName].speed = 0f;
						this.Anim.Play(this.animationName);
					}
					this.Events["LowerLandingGear"].active = true;
					this.Events["RaiseLandingGear"].active = false;
					break;
				case LandingGear.GearStates.DEPLOYED:
					if (this.Anim != null)
					{
						this.Anim[this.animationName].normalizedTime = this.deployedTime;
						this.Anim[this.animationName].enabled = true;
						this.Anim[this.animationName].speed = 0f;
						this.Anim.Play(this.animationName);
					}
					this.stackIcon.SetIconColor(XKCDColors.ElectricGreen);
					this.Events["LowerLandingGear"].active = false;
					this.Events["RaiseLandingGear"].active = true;
					break;
				case LandingGear.GearStates.DEPLOYING:
					this.stackIcon.SetIconColor(XKCDColors.Amber);
					this.Events["LowerLandingGear"].active = false;
					this.Events["RaiseLandingGear"].active = false;
					break;
				case LandingGear.GearStates.RETRACTING:
					this.stackIcon.SetIconColor(XKCDColors.Amber);
					this.Events["LowerLandingGear"].active = false;
					this.Events["RaiseLandingGear"].active = false;
					break;
				}
				// The physics wheel is the WheelCollider added in BuildGear.
				Transform modelCollider = base.FindModelTransform("wheel_collider");
				if (modelCollider != null)
				{
					UnityEngine.Object.Destroy(modelCollider.gameObject);
				}
			}
		}
	}

	private void BuildGear()
	{
		// The gear object sits at the gear pivot's local position. suspensionOffset keeps the
		// suspension pivot's rest position, which onPartFixedUpdate eases back toward.
		this.Gear = new GameObject();
		this.Gear.transform.parent = base.transform;
		this.Gear.transform.localPosition = this.gearPivot.transform.localPosition;
		this.Gear.name = "HX128Gear";
		this.suspensionOffset = this.suspensionPivot.localPosition;
		this.wheelCollider = this.Gear.gameObject.AddComponent<WheelCollider>();
		this.wheelCollider = (WheelCollider)this.Gear.GetComponent(typeof(WheelCollider));
		if (this.wheelCollider == null)
		{
			Debug.LogError("HX128 Landing Gear: Unable to locate the WheelCollider component in the model transform");
			return;
		}
		this.wheelCollider.mass = this.WheelMass;
		this.wheelCollider.brakeTorque = 0f;
		this.wheelCollider.suspensionDistance = this.suspensionDistance;
		this.wheelCollider.radius = this.wheelRadius;
		// JointSpring is a struct, so the field is filled and then copied into the collider;
		// suspensionTarget defaults to 0.
		this.jointSpring.spring = this.suspensionSpring;
		this.jointSpring.damper = this.suspensionDamper;
		this.jointSpring.targetPosition = this.suspensionTarget;
		this.wheelCollider.suspensionSpring = this.jointSpring;
		// Both friction curves start as defaults and take every value from the public f* and s*
		// fields.
		WheelFrictionCurve sidewaysFriction = default(WheelFrictionCurve);
		WheelFrictionCurve forwardFriction = default(WheelFrictionCurve);
		forwardFriction.extremumSlip = this.fExteremumSlip;
		forwardFriction.extremumValue = this.fExteremumValue;
		forwardFriction.asymptoteSlip = this.fAsymptoteSlip;
		forwardFriction.asymptoteValue = this.fAsymptoteValue;
		forwardFriction.stiffness = this.fStiffness;
		sidewaysFriction.extremumSlip = this.sExteremumSlip;
		sidewaysFriction.extremumValue = this.sExteremumValue;
		sidewaysFriction.asymptoteSlip = this.sAsymptoteSlip;
		sidewaysFriction.asymptoteValue = this.sAsymptoteValue;
		sidewaysFriction.stiffness = this.sStiffness;
		this.wheelCollider.sidewaysFriction = sidewaysFriction;
		this.wheelCollider.forwardFriction = forwardFriction;
		this.SetCollisionIgnores();
	}

	protected override void onStartComplete()
	{
	}

	protected override void onFlightStart()
	{
		// Unity's bool test on an Object is false for a destroyed one, so this also rebuilds after
		// onJointDisable.
		if (!this.wheelCollider)
		{
			this.BuildGear();
		}
	}

	/// <summary>
	/// The gear object and its collider are destroyed while joints are disabled and rebuilt in
	/// onJointReset.
	/// </summary>
	protected override void onJointDisable()
	{
		// Destroying Gear removes its WheelCollider too; onJointReset then sees no collider and
		// calls BuildGear.
		if (this.wheelCollider)
		{
			UnityEngine.Object.Destroy(this.Gear);
		}
	}

	protected override void onJointReset()
	{
		if (!this.wheelCollider)
		{
			this.BuildGear();
		}
	}

	protected override void onPartFixedUpdate()
	{
		if (this.packed)
		{
			return;
		}
		if (this.wheelCollider)
		{
			Animation gearAnimation = base.GetComponentInChildren<Animation>();
			if (gearAnimation == null)
			{
				Debug.Log("HX128 Landing Gear Error: Missing animation object in the model transform.");
				return;
			}
			// Copies the pivot's rotation, then turns it by angleOffset about angleOffsetAxis (90
			// degrees about x by default).
			this.Gear.transform.rotation = this.gearPivot.transform.rotation;
			this.Gear.transform.Rotate(this.angleOffsetAxis, this.angleOffset);
			// Stored so onFlightStateSave can write it.
			this.animationSpeed = gearAnimation[this.animationName].normalizedSpeed;
			// One rpm is 6 degrees a second.
			this.wheelPivot.Rotate(this.wheelRotationAxis, this.wheelCollider.rpm * 6f * Time.fixedDeltaTime);
			// Only a deployed, grounded wheel follows the contact point: its part-local z plus
			// wheelRadius puts the wheel mesh on the ground. Otherwise the pivot eases back to
			// rest.
			if (this.wheelCollider.GetGroundHit(out this.groundHit) && this.gearState == LandingGear.GearStates.DEPLOYED)
			{
				this.suspensionPivot.localPosition = new Vector3(this.suspensionPivot.localPosition.x, this.suspensionPivot.localPosition.y, base.transform.InverseTransformPoint(this.groundHit.point).z);
				this.suspensionPivot.localPosition += new Vector3(0f, 0f, this.wheelRadius);
			}
			else
			{
				this.suspensionPivot.localPosition = Vector3.Lerp(this.suspensionPivot.localPosition, this.suspensionOffset, this.suspensionLerpFactor);
			}
			// With the default limits, a z of -0.5 is clamped to -0.3512708 and -0.1 to
			// -0.1737663.
			this.suspensionPivot.localPosition = new Vector3(this.suspensionPivot.localPosition.x, this.suspensionPivot.localPosition.y, Mathf.Clamp(this.suspensionPivot.localPosition.z, this.suspensionExtensionLimit, this.suspensionCompressionLimit));
			// Without the brake key, a small restitutionTorque (2.5 by default) is still applied.
			if (Input.GetKey(this.brakeKey) && this.isControllable)
			{
				this.wheelCollider.brakeTorque = this.BrakeTorque;
			}
			else
			{
				this.wheelCollider.brakeTorque = this.restitutionTorque;
			}
			// Each step reapplies drag, event visibility and icon colour for the state. Only
			// RETRACTED and DEPLOYED respond to the vessel's gear commands.
			switch (this.gearState)
			{
			case LandingGear.GearStates.RETRACTED:
				this.maximum_drag = this.stowedDragMax;
				this.minimum_drag = this.stowedDragMin;
				this.Events["LowerLandingGear"].active = true;
				this.Events["RaiseLandingGear"].active = false;
				this.stackIcon.SetIconColor(XKCDColors.LightLightGreen);
				if (this.vessel.ctrlState.gearDown && this.isControllable)
				{
					this.LowerLandingGear();
				}
				break;
			case LandingGear.GearStates.DEPLOYED:
				this.maximum_drag = this.deployedDragMax;
				this.minimum_drag = this.deployedDragMin;
				this.Events["LowerLandingGear"].active = false;
				this.Events["RaiseLandingGear"].active = true;
				this.stackIcon.SetIconColor(XKCDColors.ElectricGreen);
				if (this.vessel.ctrlState.gearUp && this.isControllable)
				{
					this.RaiseLandingGear();
				}
				break;
			case LandingGear.GearStates.DEPLOYING:
				this.stackIcon.SetIconColor(XKCDColors.Amber);
				this.Events["LowerLandingGear"].active = false;
				this.Events["RaiseLandingGear"].active = false;
				// Deploying ends when the animation stops playing, not at a set time.
				if (!gearAnimation.isPlaying)
				{
					this.gearState = LandingGear.GearStates.DEPLOYED;
				}
				break;
			case LandingGear.GearStates.RETRACTING:
				this.stackIcon.SetIconColor(XKCDColors.Amber);
				this.Events["LowerLandingGear"].active = false;
				this.Events["RaiseLandingGear"].active = false;
				if (!gearAnimation.isPlaying)
				{
					this.gearState = LandingGear.GearStates.RETRACTED;
				}
				break;
			case LandingGear.GearStates.BROKEN:
				this.BreakGear();
				break;
			}
		}
	}

	public void BreakGear()
	{
	}

	protected override void onPartLoad()
	{
		this.fxGroups.Add(new FXGroup("GearDeploy"));
		this.fxGroups.Add(new FXGroup("GearRetract"));
	}

	public override void onFlightStateSave(Dictionary<string, KSPParseable> partDataCollection)
	{
		partDataCollection.Add("legState", new KSPParseable((int)this.gearState, KSPParseable.Type.INT));
		partDataCollection.Add("animationTime", new KSPParseable(this.animationTime, KSPParseable.Type.FLOAT));
		partDataCollection.Add("animationSpeed", new KSPParseable(this.animationSpeed, KSPParseable.Type.FLOAT));
	}

	public override void onFlightStateLoad(Dictionary<string, KSPParseable> parsedData)
	{
		// Each key is optional; a missing one leaves the current value unchanged.
		if (parsedData.ContainsKey("legState"))
		{
			this.gearState = (LandingGear.GearStates)parsedData["legState"].value_int;
		}
		if (parsedData.ContainsKey("animationTime"))
		{
			this.animationTime = parsedData["animationTime"].value_float;
		}
		if (parsedData.ContainsKey("animationSpeed"))
		{
			this.animationSpeed = parsedData["animationSpeed"].value_float;
		}
	}
}
