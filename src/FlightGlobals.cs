/*
 * Singleton, set in Awake, that holds the list of bodies and the active vessel. The static helpers
 * measure a position against the body the active vessel is orbiting, so they need both fetch and
 * ActiveVessel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FlightGlobals : MonoBehaviour
{
	public static FlightGlobals fetch;
	public static Vessel ActiveVessel;
	public List<CelestialBody> bodies = new List<CelestialBody>();

	public static bool ready
	{
		get
		{
			// The FlightGlobals check uses Unity's equality, which also treats a destroyed
			// instance as null.
			return FlightGlobals.fetch != null && FlightGlobals.ActiveVessel != null;
		}
	}

	private void Awake()
	{
		FlightGlobals.fetch = this;
	}

	public static string GetHomeBodyName()
	{
		// Takes the first home world. With none, Find returns null and reading bodyName throws.
		return FlightGlobals.fetch.bodies.Find((CelestialBody b) => b.isHomeWorld).bodyName;
	}

	// Positions are measured against the body the active vessel flies around.
	public static double getAltitudeAtPos(Vector3d position)
	{
		CelestialBody body = FlightGlobals.ActiveVessel.mainBody;
		// Height above the body's radius rather than its terrain: a point 610000 from the centre,
		// with a radius of 600000, gives 10000.
		return (position - body.transform.position).magnitude - body.Radius;
	}

	public static Vector3d getUpAxis(Vector3d position)
	{
		return (position - FlightGlobals.ActiveVessel.mainBody.transform.position).normalized;
	}

	public static double getStaticPressure(Vector3d position)
	{
		CelestialBody body = FlightGlobals.ActiveVessel.mainBody;
		// At one scale height up (5000 m by default), the pressure falls to pressureASL / e, about
		// 0.368 of the sea-level value.
		return body.pressureASL * Math.Exp(-FlightGlobals.getAltitudeAtPos(position) / body.scaleHeight);
	}
}
