/*
 * Swings a landing-leg strut about pivotAxis, from pivotingAngle (retracted) to 0 (deployed).
 * onPartUpdate steps the states RETRACTED, DEPLOYING, DEPLOYED, RETRACTING. A transition starts
 * from a vessel gear command when DeployAsLandingGear is set, or from activation when
 * DeployOnActivate is set, and is interpolated with Mathfx.Coserp over extensionTime or
 * retractTime seconds. When loading, a "ColliderMesh" child becomes a convex MeshCollider, which
 * onPartAwake parents under the strut so it swings with it. A separation with positive force marks
 * the leg BROKEN, which freezes it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LandingLeg : Part
{
		/// <summary>
		/// Transition progress. With extensionTime 0.8 it grows by 1.25 per second and reaches 1
		/// after 0.8 s.
		/// </summary>
		private float animTime;

		/// <summary>
		/// Current strut angle: pivotingAngle when retracted, 0 when deployed.
		/// </summary>
		private float pivotAngle;

		public bool DeployOnActivate;

		private Transform strutPivot;

	public Vector3 pivotAxis = Vector3.forward;

	public float pivotingAngle = 135f;

	public float deploySpeed = 60f;

	public LandingLeg.LegStates legState;

	[SerializeField]
	private Transform colliderTransform;

	public Vector3 contactPoint = new Vector3(-0.5f, -0.5f, 0f);

	public float extensionTime = 0.8f;

	public float retractTime = 0.8f;

	public bool DeployAsLandingGear = true;

	private FXGroup deployFx;

	private FXGroup retractFx;

	protected override void onPartLoad()
	{
		Transform colliderMesh = base.FindModelTransform("ColliderMesh");
		if (colliderMesh)
		{
			// Instantiate gives the collider its own mesh copy before the filter and renderer go,
			// so the collision mesh survives but is not drawn.
			this.colliderTransform = colliderMesh.GetComponentInChildren<MeshFilter>().transform;
			Mesh mesh = UnityEngine.Object.Instantiate<Mesh>(colliderMesh.GetComponentInChildren<MeshFilter>().mesh);
			UnityEngine.Object.Destroy(colliderMesh.GetComponentInChildren<MeshFilter>());
			UnityEngine.Object.Destroy(colliderMesh.GetComponentInChildren<MeshRenderer>());
			MeshCollider meshCollider = this.colliderTransform.gameObject.AddComponent<MeshCollider>();
			meshCollider.sharedMesh = mesh;
			meshCollider.convex = true;
		}
		this.fxGroups.Add(new FXGroup("GearDeploy"));
		this.fxGroups.Add(new FXGroup("GearRetract"));
	}

	protected override void onPartAwake()
	{
		this.strutPivot = base.FindModelTransform("Strut0");
		// Without Strut0, a popup's Continue button calls onLegLoadFail, which marks the part
		// unavailable; the leg cannot be posed.
		if (!this.strutPivot)
		{
			MultiOptionDialog multiOptionDialog = new MultiOptionDialog("Error loading landing leg(\"" + base.name + "\"). Missing part model hierarchy.", "Missing Model", HighLogic.UISkin, new DialogGUIBase[]
			{
				new DialogGUIButton("Continue", new Callback(this.onLegLoadFail))
			});
			PopupDialog.SpawnPopupDialog(new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), multiOptionDialog, true, null, true, string.Empty);
		}
		else if (this.colliderTransform)
		{
			this.colliderTransform.parent = this.strutPivot;
		}
		// Starts at the retracted angle; onPartStart applies it, and a loaded angle later replaces
		// it.
		this.pivotAngle = this.pivotingAngle;
	}

	private void onLegLoadFail()
	{
		this.partInfo.amountAvailable = 0;
	}

	protected override void onPartStart()
	{
		if (this.strutPivot)
		{
			this.strutPivot.localRotation = Quaternion.AngleAxis(this.pivotAngle, this.pivotAxis);
		}
		this.stackIcon.SetIcon(DefaultIcons.LANDING_LEG);
		switch (this.legState)
		{
		case LandingLeg.LegStates.RETRACTED:
			this.stackIcon.SetIconColor(XKCDColors.LightLightGreen);
			break;
		case LandingLeg.LegStates.DEPLOYING:
			this.stackIcon.SetIconColor(XKCDColors.Amber);
			break;
		case LandingLeg.LegStates.DEPLOYED:
			this.stackIcon.SetIconColor(XKCDColors.ElectricLime);
			break;
		case LandingLeg.LegStates.RETRACTING:
			this.stackIcon.SetIconColor(XKCDColors.Amber);
			break;
		case LandingLeg.LegStates.BROKEN:
			break;
		}
	}

	protected override void onFlightStart()
	{
		this.deployFx = base.findFxGroup("GearDeploy");
		this.retractFx = base.findFxGroup("GearRetract");
	}

	protected override bool onPartActivate()
	{
		// Activation only starts deployment from RETRACTED. Unlike the gear-command path, it plays
		// no effect and keeps the icon colour.
		if (this.legState == LandingLeg.LegStates.RETRACTED && this.DeployOnActivate)
		{
			this.animTime = 0f;
			this.legState = LandingLeg.LegStates.DEPLOYING;
		}
		return true;
	}

	protected override void onPartUpdate()
	{
		switch (this.legState)
		{
		case LandingLeg.LegStates.RETRACTED:
			if (this.vessel.ctrlState.gearDown && this.DeployAsLandingGear && this.isControllable)
			{
				this.animTime = 0f;
				this.legState = LandingLeg.LegStates.DEPLOYING;
				this.deployFx.Burst();
				this.stackIcon.SetIconColor(XKCDColors.Amber);
			}
			break;
		case LandingLeg.LegStates.DEPLOYING:
			// Finishing depends on the interpolated angle reaching 0 (or pivotingAngle when
			// retracting), not on animTime directly.
			this.animTime += Time.deltaTime * (1f / this.extensionTime);
			this.pivotAngle = Mathfx.Coserp(this.pivotingAngle, 0f, this.animTime);
			if (this.strutPivot)
			{
				this.strutPivot.localRotation = Quaternion.AngleAxis(this.pivotAngle, this.pivotAxis);
			}
			if (this.pivotAngle <= 0f)
			{
				this.legState = LandingLeg.LegStates.DEPLOYED;
				this.stackIcon.SetIconColor(XKCDColors.ElectricLime);
			}
			break;
		case LandingLeg.LegStates.DEPLOYED:
			if (this.vessel.ctrlState.gearUp && this.DeployAsLandingGear && this.isControllable)
			{
				this.animTime = 0f;
				this.legState = LandingLeg.LegStates.RETRACTING;
				this.retractFx.Burst();
				this.stackIcon.SetIconColor(XKCDColors.Amber);
			}
			break;
		case LandingLeg.LegStates.RETRACTING:
			this.animTime += Time.deltaTime * (1f / this.retractTime);
			this.pivotAngle = Mathfx.Coserp(0f, this.pivotingAngle, this.animTime);
			if (this.strutPivot)
			{
				this.strutPivot.localRotation = Quaternion.AngleAxis(this.pivotAngle, this.pivotAxis);
			}
			if (this.pivotAngle >= this.pivotingAngle)
			{
				this.legState = LandingLeg.LegStates.RETRACTED;
				this.stackIcon.SetIconColor(XKCDColors.LightLightGreen);
			}
			break;
		// A broken leg ignores further gear commands.
		case LandingLeg.LegStates.BROKEN:
			break;
		default:
			return;
		}
	}

	protected override void onDecouple(float breakForce)
	{
		if (breakForce > 0f)
		{
			this.legState = LandingLeg.LegStates.BROKEN;
		}
	}

	public override void onFlightStateSave(Dictionary<string, KSPParseable> partDataCollection)
	{
		partDataCollection.Add("legState", new KSPParseable((int)this.legState, KSPParseable.Type.INT));
		partDataCollection.Add("legPivotAngle", new KSPParseable(this.pivotAngle, KSPParseable.Type.FLOAT));
		partDataCollection.Add("animationTime", new KSPParseable(this.animTime, KSPParseable.Type.FLOAT));
	}

	public override void onFlightStateLoad(Dictionary<string, KSPParseable> parsedData)
	{
		if (parsedData.ContainsKey("legState"))
		{
			this.legState = (LandingLeg.LegStates)parsedData["legState"].value_int;
		}
		// The saved angle is applied at once, so a leg saved mid-transition resumes from that
		// angle and animTime.
		if (parsedData.ContainsKey("legPivotAngle"))
		{
			this.pivotAngle = parsedData["legPivotAngle"].value_float;
			if (this.strutPivot)
			{
				this.strutPivot.localRotation = Quaternion.AngleAxis(this.pivotAngle, this.pivotAxis);
			}
		}
		if (parsedData.ContainsKey("animationTime"))
		{
			this.animTime = parsedData["animationTime"].value_float;
		}
	}

	public enum LegStates
	{
		RETRACTED,
		DEPLOYING,
		DEPLOYED,
		RETRACTING,
		BROKEN
	}
}
