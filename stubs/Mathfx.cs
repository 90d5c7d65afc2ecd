// Stands in for the Mathfx interpolation utility library: the calls the game makes, in own code.
using UnityEngine;

public static class Mathfx
{
	public static bool Approx(float val, float about, float range)
	{
		return Mathf.Abs(val - about) < range;
	}

	// Eases in and out along half a cosine wave.
	public static float Coserp(float start, float end, float value)
	{
		if (value >= 1f)
		{
			return end;
		}
		return Mathf.Lerp(start, end, (1f - Mathf.Cos(value * Mathf.PI)) * 0.5f);
	}

	// Shoots past the target and swings back onto it, the swing dying out.
	public static float Berp(float start, float end, float value)
	{
		if (value >= 1f)
		{
			return end;
		}
		value = Mathf.Clamp01(value);
		return start + (end - start) * (1f - Mathf.Cos(value * Mathf.PI * 2.5f) * (1f - value) * (1f - value));
	}
}
