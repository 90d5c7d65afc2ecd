/*
 * Exposes the last Planetarium to wake as the static fetch, holding the Sun body.
 */
using UnityEngine;

public class Planetarium : MonoBehaviour
{
	public static Planetarium fetch;
	public CelestialBody Sun;

	private void Awake()
	{
		Planetarium.fetch = this;
	}
}
