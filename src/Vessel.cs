/*
 * The vessel holds its parts and control state; its frame and velocity come from the first part,
 * its centre of mass from all of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlightCtrlState
{
	public float pitch;
	public float yaw;
	public float roll;
	public bool gearUp;
	public bool gearDown;
}

public class Vessel : MonoBehaviour
{
	public List<Part> parts = new List<Part>();
	public FlightCtrlState ctrlState = new FlightCtrlState();
	public CelestialBody mainBody;

	// The first part is the root, which the vessel steers and moves by.
	public Transform ReferenceTransform
	{
		get
		{
			return this.parts[0].transform;
		}
	}

	public Vector3 rb_velocity
	{
		get
		{
			// The root's rigidbody velocity only, in the physics frame.
			return this.parts[0].Rigidbody.velocity;
		}
	}

	public Vector3 CoM
	{
		get
		{
			Vector3 sum = Vector3.zero;
			float mass = 0f;
			foreach (Part part in this.parts)
			{
				sum += part.Rigidbody.position * part.Rigidbody.mass;
				mass += part.Rigidbody.mass;
			}
			// Mass-weighted mean: masses 1 at x 0 and 3 at x 4 give x = 12 / 4 = 3; with no parts,
			// 0 / 0 yields NaN components.
			return sum / mass;
		}
	}

	// The modules of its parts that are, or implement, T.
	public List<T> FindPartModulesImplementing<T>() where T : class
	{
		List<T> modules = new List<T>();
		foreach (Part part in this.parts)
		{
			modules.AddRange(part.GetComponents<T>());
		}
		return modules;
	}

	public void SetActiveInternalSpaces(List<Part> activeParts)
	{
		foreach (Part part in this.parts)
		{
			if (part.internalModel != null)
			{
				// Each internal space shows only if its part is in activeParts; parts without one
				// are skipped.
				part.internalModel.SetActive(activeParts.Contains(part));
			}
		}
	}
}
