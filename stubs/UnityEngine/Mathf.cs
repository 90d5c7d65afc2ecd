// Engine stand-in: float maths helpers.
using System;
namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = MathF.PI, Deg2Rad = PI / 180f, Rad2Deg = 180f / PI, Epsilon = float.Epsilon;
		public static float Abs(float f) => MathF.Abs(f);
		public static float Min(float a, float b) => a < b ? a : b;
		public static int Min(int a, int b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
		public static int Max(int a, int b) => a > b ? a : b;
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
		public static float Clamp01(float v) => Clamp(v, 0f, 1f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Sin(float f) => MathF.Sin(f);
		public static float Cos(float f) => MathF.Cos(f);
		public static float Sqrt(float f) => MathF.Sqrt(f);
		public static float Round(float f) => MathF.Round(f);
		public static float Floor(float f) => MathF.Floor(f);
		public static float Sign(float f) => f >= 0f ? 1f : -1f;
		public static bool Approximately(float a, float b) => Abs(b - a) < Max(1e-6f * Max(Abs(a), Abs(b)), Epsilon * 8f);
		// Gradient noise: a pseudo-random unit gradient at each lattice point, blended with a quintic fade.
		public static float PerlinNoise(float x, float y)
		{
			// The result is a smooth field kept in 0 to 1, but its values differ from Unity's
			// PerlinNoise at the same x and y; at whole-number coordinates every gradient term is
			// zero, so the result is exactly 0.5.
			int i = (int)MathF.Floor(x), j = (int)MathF.Floor(y);
			float fx = x - i, fy = y - j, u = Fade(fx);
			float a = Lerp(Grad(i, j, fx, fy), Grad(i + 1, j, fx - 1f, fy), u);
			float b = Lerp(Grad(i, j + 1, fx, fy - 1f), Grad(i + 1, j + 1, fx - 1f, fy - 1f), u);
			return Clamp01(0.5f + 0.70710678f * Lerp(a, b, Fade(fy)));
		}
		static float Fade(float t) => t * t * t * (t * (t * 6f - 15f) + 10f);
		static float Grad(int i, int j, float dx, float dy)
		{
			uint h = (uint)(i * 73856093 ^ j * 19349663);
			h ^= h >> 13;
			h *= 0x5bd1e995;
			h ^= h >> 15;
			float a = (h & 1023) * (2f * PI / 1024f);
			return dx * MathF.Cos(a) + dy * MathF.Sin(a);
		}
	}
}
