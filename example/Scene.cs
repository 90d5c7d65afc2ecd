/*
 * Positional argument readers that return the fallback when index i is past the end of args, plus
 * a printer for the items the current frame drew.
 */
using System;
using System.Globalization;
using UnityEngine;

// Helpers the scenes share: values by position with defaults, and printing what a frame drew.
public static class Scene
{
	public static string Arg(string[] args, int i, string fallback)
	{
		return i < args.Length ? args[i] : fallback;
	}

	public static float Arg(string[] args, int i, float fallback)
	{
		// The invariant culture makes "0.5" parse the same in any locale; malformed text throws.
		return i < args.Length ? float.Parse(args[i], CultureInfo.InvariantCulture) : fallback;
	}

	public static int Arg(string[] args, int i, int fallback)
	{
		return i < args.Length ? int.Parse(args[i], CultureInfo.InvariantCulture) : fallback;
	}

	public static bool Arg(string[] args, int i, bool fallback)
	{
		return i < args.Length ? bool.Parse(args[i]) : fallback;
	}

	public static void PrintDrawn()
	{
		foreach (Drawn d in Host.Drawn)
		{
			Console.WriteLine("  drew " + d);
		}
	}
}
