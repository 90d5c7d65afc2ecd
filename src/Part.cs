/*
 * Turns Unity's callbacks into overridable hooks for part subclasses: Awake builds the event list
 * and a stack icon, then calls onPartLoad and onPartAwake; Start calls onPartStart, onFlightStart
 * in the flight scene, then onStartComplete. Frame and physics hooks run only in flight.
 * Activation, decoupling and explosion set state around their hooks, and the last two fire the
 * vessel-modified event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum PartStates
{
	IDLE,
	ACTIVE,
	DEACTIVATED,
	DEAD
}

public class AvailablePart
{
	public int amountAvailable = 1;
}

/// <summary>
/// Unity adds a Rigidbody alongside any Part, so the Rigidbody getter finds one.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class Part : MonoBehaviour
{
	public enum PhysicalSignificance
	{
		FULL,
		NONE
	}

	public Vessel vessel;
	public StackIcon stackIcon;
	public StackIconGrouping stackIconGrouping;
	public PartStates State;
	public AvailablePart partInfo = new AvailablePart();
	public Part.PhysicalSignificance physicalSignificance;
	public BaseEventList Events;
	public List<FXGroup> fxGroups = new List<FXGroup>();
	public Vector3 mirrorVector = Vector3.one;
	public float breakingTorque;
	public float maximum_drag;
	public float minimum_drag;
	public bool ActivatesEvenIfDisconnected;
	public bool connected = true;
	public bool packed;
	public bool isControllable = true;
	public int inverseStage;
	public List<Part> symmetryCounterparts = new List<Part>();
	public GameObject internalModel;

	public Rigidbody Rigidbody
	{
		get
		{
			return base.GetComponent<Rigidbody>();
		}
	}

	private void Awake()
	{
		this.Events = new BaseEventList(this);
		// Each part gets its own icon object, named after it plus " icon" and linked back through
		// partRef.
		this.stackIcon = new GameObject(base.name + " icon").AddComponent<StackIcon>();
		this.stackIcon.partRef = this;
		this.onPartLoad();
		this.onPartAwake();
	}

	private void Start()
	{
		this.onPartStart();
		if (HighLogic.LoadedSceneIsFlight)
		{
			this.onFlightStart();
		}
		this.onStartComplete();
	}

	// Parts fly only in the flight scene; elsewhere they are still.
	private void Update()
	{
		if (HighLogic.LoadedSceneIsFlight)
		{
			this.onPartUpdate();
		}
	}

	private void FixedUpdate()
	{
		if (HighLogic.LoadedSceneIsFlight)
		{
			// Reads the vessel's control state, so vessel must be set before the first physics
			// step in flight.
			this.onCtrlUpd(this.vessel.ctrlState);
			this.onPartFixedUpdate();
		}
	}

	// What staging fires. A part cut off from the vessel fires only if it says so.
	public void force_activate()
	{
		// A part already ACTIVE returns early, so staging it again does not rerun onPartActivate.
		if (this.State == PartStates.ACTIVE || (!this.connected && !this.ActivatesEvenIfDisconnected))
		{
			return;
		}
		// State follows the hook's answer; the base hook returns false, so a part that doesn't
		// override it never turns ACTIVE.
		if (this.onPartActivate())
		{
			this.State = PartStates.ACTIVE;
		}
	}

	public void deactivate()
	{
		this.State = PartStates.DEACTIVATED;
		this.onPartDeactivate();
	}

	public void decouple(float breakForce)
	{
		this.connected = false;
		this.onDecouple(breakForce);
		// Fired after the hook, with connected already false, so listeners see the detached part.
		GameEvents.onVesselWasModified.Fire(this.vessel);
	}

	public void explode()
	{
		this.onPartExplode();
		this.State = PartStates.DEAD;
		// Destroy takes effect after the current update, so the event below can still read
		// this.vessel.
		UnityEngine.Object.Destroy(base.gameObject);
		GameEvents.onVesselWasModified.Fire(this.vessel);
	}

	public bool isSymmetryCounterPart(Part p)
	{
		return this.symmetryCounterparts.Contains(p);
	}

	// Going on rails turns the joints off; coming off rails sets them up again.
	public void Pack()
	{
		this.packed = true;
		this.onJointDisable();
	}

	public void Unpack()
	{
		this.packed = false;
		this.onJointReset();
	}

	// The stand-in simulates no collisions, so there are no pairs to ignore.
	public void SetCollisionIgnores()
	{
	}

	public Transform FindModelTransform(string childName)
	{
		return Part.FindChild(base.transform, childName);
	}

	private static Transform FindChild(Transform parent, string childName)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			// Depth-first: a child's whole subtree is searched before its next sibling, and the
			// starting transform never matches itself; with child A holding B named x and sibling
			// C also named x, B is returned.
			Transform found = child.name == childName ? child : Part.FindChild(child, childName);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	public FXGroup findFxGroup(string groupName)
	{
		// Null when no group has that name; the first match wins.
		return this.fxGroups.Find((FXGroup g) => g.name == groupName);
	}

	public virtual void onFlightStateSave(Dictionary<string, KSPParseable> partDataCollection)
	{
	}

	public virtual void onFlightStateLoad(Dictionary<string, KSPParseable> parsedData)
	{
	}

	public virtual string OnGetStats()
	{
		return string.Empty;
	}

	protected virtual void onPartLoad()
	{
	}

	protected virtual void onPartAwake()
	{
	}

	protected virtual void onPartStart()
	{
	}

	protected virtual void onFlightStart()
	{
	}

	protected virtual void onStartComplete()
	{
	}

	protected virtual void onPartUpdate()
	{
	}

	protected virtual void onCtrlUpd(FlightCtrlState s)
	{
	}

	protected virtual void onPartFixedUpdate()
	{
	}

	protected virtual bool onPartActivate()
	{
		return false;
	}

	protected virtual void onPartDeactivate()
	{
	}

	protected virtual void onDecouple(float breakForce)
	{
	}

	protected virtual void onPartExplode()
	{
	}

	protected virtual void onJointDisable()
	{
	}

	protected virtual void onJointReset()
	{
	}
}
