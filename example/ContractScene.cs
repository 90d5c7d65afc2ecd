/*
 * Builds a small solar system with progress marks and two agencies, then asks Contract.Generate
 * for an ExploreBody at the chosen prestige and seed and prints it. It then prints what Cancel,
 * Decline and Fail return, saves the contract into a ConfigNode, prints the contract loaded back
 * from that node and completes the original.
 */
using System;
using System.Collections.Generic;
using Contracts;
using Contracts.Agents;
using Contracts.Templates;
using KSPAchievements;
using UnityEngine;

// contract [reached bodies, comma-separated] [launch pad landing done] [prestige] [seed]: generates an ExploreBody, saves and loads it.
public static class ContractScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		Progress(Scene.Arg(args, 0, "Kerbin"), Scene.Arg(args, 1, true));
		// The prestige name is matched ignoring case, and an unknown name makes Enum.Parse throw.
		// A null result from Generate passes the cast and is caught below.
		ExploreBody c = (ExploreBody)Contract.Generate(typeof(ExploreBody), Enum.Parse<Contract.ContractPrestige>(Scene.Arg(args, 2, "Exceptional"), true), Scene.Arg(args, 3, 1));
		if (c == null)
		{
			Console.WriteLine("no ExploreBody offered");
			return;
		}
		Print(c);
		// The three calls run left to right before anything prints, so Decline and Fail act on the
		// state Cancel left, and the save below holds the state after all three.
		Console.WriteLine("cancelled {0}, declined {1}, failed {2}", c.Cancel(), c.Decline(), c.Fail());
		ConfigNode node = new ConfigNode("CONTRACT");
		c.Save(node);
		Console.WriteLine("saved " + node + "\nloaded:");
		Print(Contract.Load(node));
		c.Complete();
	}

	private static void Print(Contract c)
	{
		Console.WriteLine("{0} {1} ({2})\n  {3}", c.Title, c.Synopsys, c.Agent.Name, c.Description);
		foreach (ContractParameter p in c.Parameters)
		{
			Console.WriteLine("  - {0} funds {1}, reputation {2}, science {3}", p.Title, p.FundsCompletion, p.ReputationCompletion, p.ScienceCompletion);
		}
		Console.WriteLine("funds {0} + {1}, reputation +{2}/-{3}, expiry {4}, deadline {5}", c.FundsAdvance, c.FundsCompletion, c.ReputationCompletion, c.ReputationFailure, c.expiryType, c.deadlineType);
	}

	// Sun; Kerbin (home) with Lumo and Pebble; Ruddy with Nub; Billow without a surface.
	public static ProgressTracking Progress(string reached, bool launchPadLanding)
	{
		new GameObject("FlightGlobals").AddComponent<FlightGlobals>();
		CelestialBody sun = Body("Sun", null, false);
		CelestialBody home = Body("Kerbin", sun, true);
		home.isHomeWorld = true;
		Body("Lumo", home, true);
		Body("Pebble", home, true);
		Body("Nub", Body("Ruddy", sun, true), true);
		Body("Billow", sun, false);
		new GameObject("Planetarium").AddComponent<Planetarium>().Sun = sun;
		ProgressTracking tracking = new GameObject("Progress").AddComponent<ProgressTracking>();
		// Empty entries are dropped, so "Kerbin,,Lumo" marks two bodies and an empty string marks
		// none.
		foreach (string name in reached.Split(',', StringSplitOptions.RemoveEmptyEntries))
		{
			tracking.GetBodyTree(name).IsReached = true;
		}
		if (launchPadLanding)
		{
			tracking.celestialBodyHome.completedNodes.Add("kerbinSrfLandedLaunchPad");
		}
		Agent.Agencies = new List<Agent> { new Agent("Outer Reach Rocketry", "Commercial", "Pioneer"), new Agent("Deep Field Optics", "Scientific", "Perfectionist", "Ambitious") };
		return tracking;
	}

	private static CelestialBody Body(string name, CelestialBody parent, bool surface)
	{
		CelestialBody body = new GameObject(name).AddComponent<CelestialBody>();
		body.bodyName = body.theName = name;
		body.referenceBody = parent;
		body.pqsController = surface ? body.gameObject.AddComponent<PQS>() : null;
		// The index is the list count before adding, so each body's index equals its list
		// position: Sun 0, Kerbin 1, Lumo 2, Pebble 3, Ruddy 4, Nub 5, Billow 6.
		body.flightGlobalsIndex = FlightGlobals.fetch.bodies.Count;
		FlightGlobals.fetch.bodies.Add(body);
		return body;
	}
}
