using System;
using System.Reflection;
using UnityEngine;

// Helpers the part scenes and tests share: a flight over a home body, parts on a vessel, what parts keep private.
public static class Flight
{
	public static Vessel Start(float altitude)
	{
		HighLogic.LoadedScene = GameScenes.FLIGHT;
		CelestialBody body = new GameObject("Kerbin").AddComponent<CelestialBody>();
		body.transform.position = new Vector3(0f, -(float)body.Radius - altitude, 0f);
		Vessel vessel = new GameObject("vessel").AddComponent<Vessel>();
		vessel.mainBody = body;
		FlightGlobals.ActiveVessel = vessel;
		return vessel;
	}

	// A part on the vessel over a model of transforms with the given names.
	public static T Part<T>(Vessel vessel, params string[] model) where T : Part
	{
		GameObject go = new GameObject(typeof(T).Name);
		foreach (string name in model)
		{
			new GameObject(name).transform.parent = go.transform;
		}
		T part = go.AddComponent<T>();
		part.vessel = vessel;
		vessel.parts.Add(part);
		return part;
	}

	public static object Get(object obj, string field)
	{
		return obj.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(obj);
	}

	public static string Icon(Part part)
	{
		foreach (FieldInfo f in typeof(XKCDColors).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			if ((Color)f.GetValue(null) == part.stackIcon.iconColor)
			{
				return f.Name;
			}
		}
		return part.stackIcon.iconColor.ToString();
	}
}
