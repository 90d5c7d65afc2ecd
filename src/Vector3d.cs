/*
 * A double-precision vector with basic arithmetic, converting implicitly from Unity's float
 * Vector3 and only explicitly back, since that narrows.
 */
using System;
using UnityEngine;

public struct Vector3d
{
	public double x;
	public double y;
	public double z;

	public Vector3d(double x, double y, double z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public double magnitude
	{
		get
		{
			return Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);
		}
	}

	public Vector3d normalized
	{
		get
		{
			double m = this.magnitude;
			// Below a length of 1e-15 the zero vector is returned instead of dividing; (3, 0, 4)
			// has magnitude 5 and normalizes to (0.6, 0, 0.8).
			return m > 1E-15 ? this * (1.0 / m) : new Vector3d();
		}
	}

	public static implicit operator Vector3d(Vector3 v)
	{
		return new Vector3d(v.x, v.y, v.z);
	}

	/// <summary>
	/// Explicit because each double is cast to float, losing precision.
	/// </summary>
	public static explicit operator Vector3(Vector3d v)
	{
		return new Vector3((float)v.x, (float)v.y, (float)v.z);
	}

	public static Vector3d operator +(Vector3d a, Vector3d b)
	{
		return new Vector3d(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public static Vector3d operator -(Vector3d a, Vector3d b)
	{
		return new Vector3d(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public static Vector3d operator -(Vector3d a)
	{
		return new Vector3d(-a.x, -a.y, -a.z);
	}

	public static Vector3d operator *(Vector3d a, double d)
	{
		return new Vector3d(a.x * d, a.y * d, a.z * d);
	}
}
