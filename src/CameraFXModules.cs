/*
 * Shake effects for CameraFX. Wobble adds Perlin noise on each axis that its mode flags select.
 * Fade multiplies the common scale down over time, measured from when the Fade was created. The
 * views flags choose which cameras use a module.
 */
using System;
using UnityEngine;

public class CameraFXModules
{
	/// <summary>
	/// Each mode is a single bit, so modes combine with | and are tested with &amp;.
	/// </summary>
	[Flags]
	public enum WobbleModes
	{
		LinearX = 1,
		LinearY = 2,
		LinearZ = 4,
		Pitch = 8,
		Yaw = 16,
		Roll = 32
	}

	[Flags]
	public enum Views
	{
		FlightCamera = 1,
		InternalCamera = 2
	}

	public abstract class CameraFXModule
	{
		protected string id;
		public Views views;

		public string GetModuleID()
		{
			return this.id;
		}

		// Adds to the camera's offset and turn at time t, or scales all of them.
		public abstract void Apply(float t, ref Vector3 offset, ref Vector3 euler, ref float scale);
	}

	public class Wobble : CameraFXModule
	{
		public float amplitude;
		public float frequency;
		public float seed;
		public WobbleModes modes;
		public float linearScale;
		public float angularScale;

		public Wobble(string id, float amplitude, float frequency, WobbleModes modes, Views views, float seed, float linearScale, float angularScale)
		{
			this.id = id;
			this.amplitude = amplitude;
			this.frequency = frequency;
			this.modes = modes;
			this.views = views;
			this.seed = seed;
			this.linearScale = linearScale;
			this.angularScale = angularScale;
		}

		public override void Apply(float t, ref Vector3 offset, ref Vector3 euler, ref float scale)
		{
			// Linear shakes use linearScale and angular ones use angularScale; the angles are
			// later read as degrees by Quaternion.Euler.
			offset += new Vector3(this.Shake(WobbleModes.LinearX, t), this.Shake(WobbleModes.LinearY, t), this.Shake(WobbleModes.LinearZ, t)) * this.linearScale;
			euler += new Vector3(this.Shake(WobbleModes.Pitch, t), this.Shake(WobbleModes.Yaw, t), this.Shake(WobbleModes.Roll, t)) * this.angularScale;
		}

		// Each mode reads its own row of the seed's noise along time.
		private float Shake(WobbleModes mode, float t)
		{
			if ((this.modes & mode) == 0)
				return 0f;
			// Noise in 0..1 is mapped to -1..1 and multiplied by the amplitude. Each mode reads
			// its own row, offset by flag value times 17.31, so Pitch (8) reads at seed % 4096 +
			// 138.48.
			return (Mathf.PerlinNoise(this.seed % 4096f + (int)mode * 17.31f, t * this.frequency) * 2f - 1f) * this.amplitude;
		}
	}

	public class Fade : CameraFXModule
	{
		public float duration;
		public float T;
		public float fxScale;
		public float falloff;
		public float T0;

		public Fade(string id, float duration, float fxScale, float falloff, Views views)
		{
			this.id = id;
			this.duration = duration;
			this.fxScale = fxScale;
			this.falloff = falloff;
			this.views = views;
			// The fade clock starts when the Fade is built, not when it is added to a collection.
			this.T0 = Time.time;
		}

		public override void Apply(float t, ref Vector3 offset, ref Vector3 euler, ref float scale)
		{
			// T is the fraction of the duration that has passed: with a duration of 2, one second
			// after T0 gives 0.5.
			this.T = Mathf.Clamp01((t - this.T0) / this.duration);
			// With falloff 2 and T 0.5, the factor is 0.25 × fxScale. For a positive falloff, it
			// reaches 0 once T hits 1.
			scale *= this.fxScale * MathF.Pow(1f - this.T, this.falloff);
		}
	}
}
