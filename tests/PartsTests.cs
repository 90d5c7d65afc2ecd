/*
 * Runs landing parts through simulated flight frames: parachute deployment and cutting, landing
 * legs and gear with their save and load round trips, handling of a missing model, and control
 * surface deflection and lift. Parts are attached to a vessel from Flight.Start at a given
 * altitude, and private fields such as deploymentState and pivotAngle are read through Flight.Get.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PartsTests
{
	/// <summary>
	/// Every chute falls at 50 m/s with drag 1 when semi-deployed and 500 when fully deployed, and
	/// one step has already run when it is returned.
	/// </summary>
	private static HParachutes Chute(float altitude)
	{
		Host.Reset();
		HParachutes chute = Flight.Part<HParachutes>(Flight.Start(altitude), "model", "Cone");
		chute.semiDeployedDrag = 1f;
		chute.fullyDeployedDrag = 500f;
		chute.Rigidbody.velocity = new Vector3(0f, -50f, 0f);
		Host.Step();
		return chute;
	}

	/// <summary>
	/// The values these tests expect are 0 before deployment, 1 once it starts, 2 after a further 3
	/// seconds, and 3 once the chute is cut and maximum_drag is zero.
	/// </summary>
	private static int State(HParachutes chute)
	{
		return (int)Flight.Get(chute, "deploymentState");
	}

	[Fact]
	public void ParachuteOpensBelowDeployAltitudeAndIsCutWhenSlow()
	{
		HParachutes chute = Chute(2000f);
		chute.force_activate();
		Assert.Equal(1, State(chute));
		Host.Run(3f);
		Assert.Equal(2, State(chute));
		Assert.Equal(XKCDColors.RadioactiveGreen, chute.stackIcon.iconColor);
		chute.Rigidbody.velocity = Vector3.zero;
		Host.Step();
		Assert.Equal(3, State(chute));
		Assert.Equal(0f, chute.maximum_drag);
	}

	[Theory]
	[InlineData(30000f, true)]
	[InlineData(2000f, false)]
	public void ThinAirOrDisconnectedChuteWaitsAutoDeployDelay(float altitude, bool connected)
	{
		HParachutes chute = Chute(altitude);
		if (!connected)
		{
			// Decoupling with zero force takes the 2000 m chute off the vessel; in this case and
			// the 30000 m one, the chute must stay at 0 for 2.9 s and reach 1 by 3.1 s.
			chute.decouple(0f);
		}
		chute.force_activate();
		FlightGlobals.ActiveVessel.mainBody.transform.position = new Vector3(0f, -602000f, 0f);
		Host.Run(2.9f);
		Assert.Equal(0, State(chute));
		Assert.Equal(XKCDColors.LightCyan, chute.stackIcon.iconColor);
		Host.Run(0.2f);
		Assert.Equal(1, State(chute));
	}

	[Fact]
	public void ExplodedParachuteIsCut()
	{
		HParachutes chute = Chute(2000f);
		chute.force_activate();
		Host.Run(1f);
		chute.explode();
		Assert.Equal(3, State(chute));
		Assert.Equal(0f, chute.maximum_drag);
	}

	[Fact]
	public void LegDeploysOnGearDownAndItsSaveLoadsIntoAFreshLeg()
	{
		Host.Reset();
		Vessel vessel = Flight.Start(100f);
		LandingLeg leg = Flight.Part<LandingLeg>(vessel, "Strut0");
		vessel.ctrlState.gearDown = true;
		Host.Run(0.5f);
		// The save is taken partway through deploying, at 0.5 s, so the fresh leg loads as
		// DEPLOYING with the pivotAngle from that moment, although the original leg is DEPLOYED by
		// 0.9 s.
		Dictionary<string, KSPParseable> saved = new Dictionary<string, KSPParseable>();
		leg.onFlightStateSave(saved);
		object angle = Flight.Get(leg, "pivotAngle");
		Host.Run(0.4f);
		Assert.Equal(LandingLeg.LegStates.DEPLOYED, leg.legState);
		LandingLeg fresh = Flight.Part<LandingLeg>(vessel, "Strut0");
		fresh.onFlightStateLoad(saved);
		Assert.Equal(LandingLeg.LegStates.DEPLOYING, fresh.legState);
		Assert.Equal(angle, Flight.Get(fresh, "pivotAngle"));
	}

	[Fact]
	public void LegBrokenByForcedDecoupleIgnoresGearCommands()
	{
		Host.Reset();
		Vessel vessel = Flight.Start(100f);
		LandingLeg leg = Flight.Part<LandingLeg>(vessel, "Strut0");
		// A decouple with force 5 breaks the leg; lowering the gear afterwards leaves it BROKEN
		// with a pivotAngle of 135.
		leg.decouple(5f);
		vessel.ctrlState.gearDown = true;
		Host.Run(1f);
		Assert.Equal(LandingLeg.LegStates.BROKEN, leg.legState);
		Assert.Equal(135f, Flight.Get(leg, "pivotAngle"));
	}

	[Fact]
	public void LegWithoutStrutShowsMissingModelWhoseContinueMakesItUnavailable()
	{
		Host.Reset();
		LandingLeg leg = Flight.Part<LandingLeg>(Flight.Start(100f));
		Host.Step();
		// A leg with no strut transform name opens a Missing Model window, and pressing Continue
		// closes it and sets amountAvailable to zero.
		Assert.Contains(Host.Drawn, d => d.kind == "window" && d.text == "Missing Model");
		Host.Press("Continue");
		Host.Run(0.04f);
		Assert.Equal(0, leg.partInfo.amountAvailable);
		Assert.DoesNotContain(Host.Drawn, d => d.kind == "window");
	}

	[Fact]
	public void GearRaisedFromMenuRetractsBrakesAndItsSaveLoads()
	{
		Host.Reset();
		Vessel vessel = Flight.Start(0f);
		LandingGear gear = GearScene.Make(vessel);
		Host.Keys.Add("space");
		Host.Step();
		Assert.Equal(100f, gear.wheelCollider.brakeTorque);
		gear.Events["RaiseLandingGear"].Invoke();
		Host.Run(1.1f);
		Assert.Equal(LandingGear.GearStates.RETRACTED, gear.gearState);
		Assert.True(gear.Events["LowerLandingGear"].active);
		Dictionary<string, KSPParseable> saved = new Dictionary<string, KSPParseable>();
		gear.onFlightStateSave(saved);
		// A new gear on the same vessel that loads the saved values shows RETRACTED after one
		// step, with its animation at normalized time 1.
		LandingGear fresh = GearScene.Make(vessel);
		fresh.onFlightStateLoad(saved);
		Host.Step();
		Assert.Equal(LandingGear.GearStates.RETRACTED, fresh.gearState);
		Assert.Equal(1f, fresh.Anim[fresh.animationName].normalizedTime);
	}

	[Fact]
	public void GearMissingAModelTransformLogsAndIsUnavailable()
	{
		Host.Reset();
		LandingGear gear = Flight.Part<LandingGear>(Flight.Start(0f), "wheel");
		HighLogic.LoadedScene = GameScenes.EDITOR;
		Host.Step();
		Assert.Contains("error: HX128 Landing Gear: A transform object of the model is not set up correctly", Host.Logs);
		Assert.Equal(0, gear.partInfo.amountAvailable);
	}

	[Fact]
	public void ControlSurfaceDeflectsWithPitchAndLifts()
	{
		Host.Reset();
		Vessel vessel = Flight.Start(0f);
		ControlSurface surface = Flight.Part<ControlSurface>(vessel, "control");
		surface.Rigidbody.velocity = new Vector3(0f, 0f, 50f);
		vessel.ctrlState.pitch = 0.5f;
		Host.Step();
		// Pitch 0.5 turns the control transform 7.5 degrees about x; at 50 m/s forward the lift
		// force stays just under 75, while the centre of lift query reports 75.
		Assert.True(Quaternion.AngleAxis(7.5f, Vector3.right) == surface.FindModelTransform("control").localRotation);
		Assert.InRange(surface.Rigidbody.force.y, 74f, 75f);
		Assert.Equal("Lift Mult: 1.5", surface.OnGetStats());
		CenterOfLiftQuery query = new CenterOfLiftQuery { refVector = new Vector3(0f, 0f, 50f) };
		surface.SendMessage("OnCenterOfLiftQuery", query);
		Assert.Equal(75f, query.lift, 3);
	}
}
