/*
 * Deflects a control surface from pilot pitch, yaw and roll input and pushes lift onto the part's
 * rigidbody. onCtrlUpd turns input into a deflection fraction in CtrlSrfRotation, and
 * onPartFixedUpdate reads that fraction to rotate the "control" model, tilt the airflow, set drag
 * and apply the force from getLiftVector. OnCenterOfLiftQuery reuses getLiftVector to report lift.
 */
using UnityEngine;

public class ControlSurface : Part
{
	public float AoA;
	public float dragCoeff;
	public Vector3 inputVector;
	private Quaternion originRot;
	private float CtrlSrfRotation;
	private Vector3 liftDirVector;
	private Vector3 liftVector;
	public Vector3 velocity = Vector3.forward * 5f;
	private Transform Srf;
	private Vector3 localVel;

	public float deflectionLiftCoeff = 1.5f;

	public Vector3 pivotAxis = Vector3.right;

	public float ctrlSurfaceRange = 15f;

	public float ctrlSurfaceArea = 0.5f;

	protected override void onPartStart()
	{
		stackIcon.SetIcon(DefaultIcons.WINGLETS);
		stackIconGrouping = StackIconGrouping.SAME_MODULE;
		breakingTorque = 1000f;
	}

	protected override void onFlightStart()
	{
		Srf = FindModelTransform("control");
		if (Srf != null)
			originRot = Srf.localRotation;
	}

	protected override void onCtrlUpd(FlightCtrlState s)
	{
		// Return if the Ctrl Surface cannot move.
		if (Srf == null)
			return;

		// Read flight control inputs.
		inputVector = vessel.ReferenceTransform.rotation * new Vector3(s.pitch, 0f, s.yaw);
		inputVector = Vector3.Scale(inputVector, mirrorVector);
		// Projecting onto the hinge axis in world space keeps only the part of the input this
		// surface can answer.
		CtrlSrfRotation = Vector3.Dot(inputVector, base.transform.rotation * pivotAxis);

		// Left-Right spinning of aircraft
		localVel = base.transform.InverseTransformPoint(vessel.CoM + vessel.rb_velocity * Time.fixedDeltaTime);
		// Dropping y makes roll depend only on the predicted centre of mass offset in the part's
		// x-z plane.
		localVel = new Vector3(localVel.x, 0f, localVel.z);
		// roll control
		float roll = Vector3.Dot(pivotAxis, localVel) * s.roll;
		// The roll term is negated while ctrlSurfaceRange is negative, and the sum is clamped to
		// the fraction range [-1, 1].
		CtrlSrfRotation = Mathf.Clamp(CtrlSrfRotation - roll * ((ctrlSurfaceRange < 0f) ? -1f : 1f), -1f, 1f);
	}

	protected override void onPartFixedUpdate()
	{
		// Flip Ctrl surface angle range
		if (base.transform.InverseTransformPoint(vessel.CoM + vessel.rb_velocity * Time.fixedDeltaTime).y < 0f)
			ctrlSurfaceRange = -Mathf.Abs(ctrlSurfaceRange);
		else
			ctrlSurfaceRange = Mathf.Abs(ctrlSurfaceRange);

		// Velocity - Linear + Angular
		velocity = (Vector3)(Rigidbody.velocity + Krakensbane.GetFrameVelocity() + Vector3.Cross(Rigidbody.angularVelocity, base.transform.position - Rigidbody.position));

		// Animate ctrl surface deflection
		if (Srf != null)
		{
			Srf.localRotation = Quaternion.AngleAxis(ctrlSurfaceRange * CtrlSrfRotation, pivotAxis) * originRot;
			if (Srf.localRotation != originRot)
				velocity = Quaternion.Inverse(Quaternion.AngleAxis(ctrlSurfaceRange * CtrlSrfRotation * ctrlSurfaceArea, base.transform.rotation * pivotAxis)) * velocity;
		}
		// Drag contribution
		maximum_drag = Mathf.Abs(Vector3.Dot(velocity.normalized, base.transform.forward)) * dragCoeff;

		// Apply force
		Rigidbody.AddForceAtPosition(getLiftVector(velocity), base.transform.position, ForceMode.Force);
	}

	public Vector3 getLiftVector(Vector3 velocity)
	{
		// The cosine is 1 when the flow runs along forward and 0 when it is at 90 degrees.
		liftDirVector = base.transform.up * Mathf.Cos(Vector3.Angle(velocity, base.transform.forward) * Mathf.Deg2Rad);
		liftVector = Vector3.Cross(velocity, base.transform.right) * Vector3.Dot(liftDirVector, base.transform.up);
		// Scale by lift coefficient
		liftVector *= deflectionLiftCoeff;
		// Scale by static pressure
		liftVector *= (float)FlightGlobals.getStaticPressure(base.transform.position);

		return liftVector;
	}

	public override string OnGetStats()
	{
		return "Lift Mult: " + deflectionLiftCoeff;
	}

	public void OnCenterOfLiftQuery(CenterOfLiftQuery qry)
	{
		qry.pos = base.transform.position;
		qry.dir = getLiftVector(qry.refVector);
		// The magnitude is taken before Normalize so the lift size survives.
		qry.lift = qry.dir.magnitude;
		qry.dir.Normalize();
	}
}
