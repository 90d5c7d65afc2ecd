using UnityEngine;

// A planet or moon, centred on its transform.
public class CelestialBody : MonoBehaviour
{
	public string bodyName;
	public string theName;
	public int flightGlobalsIndex;
	public bool isHomeWorld;
	public double Radius = 600000.0;
	// Pressure in atmospheres at the surface (0 without air), falling by e every scaleHeight metres up.
	public double pressureASL = 1.0;
	public double scaleHeight = 5000.0;
	public Texture2D BiomeMap;
	public PQS pqsController;
	// The body this one orbits; the sun orbits none.
	public CelestialBody referenceBody;
}

// A body's terrain; a body without one has no surface.
public class PQS : MonoBehaviour
{
}
