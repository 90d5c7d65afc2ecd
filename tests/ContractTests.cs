/*
 * Checks that the ExploreBody contract is generated against a scene whose reached bodies come as a
 * comma-separated list. It covers which body is targeted, which parameters and rewards the
 * contract gets, when no contract is offered, and that a saved contract loads back intact. Every
 * case goes through Explore, which calls Host.Reset, records progress and calls Contract.Generate,
 * so a null result means nothing was offered.
 */
using System.Collections.Generic;
using System.Linq;
using Contracts;
using Contracts.Parameters;
using Contracts.Templates;
using FinePrint.Contracts.Parameters;
using UnityEngine;
using Xunit;

public class ContractTests
{
	/// <summary>
	/// The seed sets the random pick of target body, and Generate returns null when no contract is
	/// offered; the cast passes that null through unchanged.
	/// </summary>
	private static ExploreBody Explore(string reached, bool landed = true, Contract.ContractPrestige prestige = Contract.ContractPrestige.Exceptional, int seed = 1)
	{
		Host.Reset();
		ContractScene.Progress(reached, landed);
		return (ExploreBody)Contract.Generate(typeof(ExploreBody), prestige, seed);
	}

	[Fact]
	public void ExploresTheFirstMoonWhileItIsUnreached()
	{
		ExploreBody c = Explore("Kerbin");
		Assert.Equal("Lumo", c.TargetBody.bodyName);
		Assert.Equal("Explore Lumo.", c.Title);
		Assert.Contains(c.Agent.Name, c.Description);
		Assert.Equal(new[] { typeof(EnterOrbit), typeof(CollectScience), typeof(LandOnBody), typeof(CollectScience) }, c.Parameters.Select(p => p.GetType()));
		Assert.Equal(new[] { BodyLocation.Space, BodyLocation.Surface }, c.Parameters.OfType<CollectScience>().Select(p => p.location));
		Assert.Equal(new[] { 25000f, 50000f, 12f, 6f }, new[] { c.FundsAdvance, c.FundsCompletion, c.ReputationCompletion, c.ReputationFailure });
		// The parameters' own completion funds add up to 25000, the same figure as the advance.
		Assert.Equal(25000f, c.Parameters.Sum(p => p.FundsCompletion));
		Assert.Equal(Contract.DeadlineType.None, c.deadlineType);
	}

	[Theory]
	[InlineData("Kerbin", false, Contract.ContractPrestige.Exceptional)]
	[InlineData("Kerbin", true, Contract.ContractPrestige.Significant)]
	[InlineData("Kerbin,Lumo,Pebble,Ruddy,Nub,Billow", true, Contract.ContractPrestige.Exceptional)]
	public void NoneOfferedWithoutLaunchPadLandingExceptionalPrestigeOrBodiesLeft(string reached, bool landed, Contract.ContractPrestige prestige)
	{
		// The three rows cover, in order, no launch pad landing, a prestige other than
		// Exceptional, and every listed body already reached; each must give null.
		Assert.Null(Explore(reached, landed, prestige));
	}

	[Fact]
	public void PicksAmongUnreachedBodiesAtMostTwoStepsOutNeverTheSun()
	{
		HashSet<string> targets = new HashSet<string>();
		// Forty seeds are tried so the set collects every body the pick can reach; with Kerbin and
		// Lumo reached, only Billow, Pebble and Ruddy ever come up.
		for (int seed = 0; seed < 40; seed++)
		{
			targets.Add(Explore("Kerbin,Lumo", seed: seed).TargetBody.bodyName);
		}
		Assert.Equal(new[] { "Billow", "Pebble", "Ruddy" }, targets.OrderBy(t => t));
	}

	[Fact]
	public void BodyWithoutSurfaceGetsOnlyOrbitAndSpaceScience()
	{
		ExploreBody c = Explore("Kerbin,Lumo,Pebble,Ruddy,Nub");
		Assert.Equal("Billow", c.TargetBody.bodyName);
		Assert.Equal(new[] { typeof(EnterOrbit), typeof(CollectScience) }, c.Parameters.Select(p => p.GetType()));
	}

	[Fact]
	public void CannotBeCancelledDeclinedOrFailedAndLoadsTargetingTheSameBody()
	{
		ExploreBody c = Explore("Kerbin,Lumo", seed: 2);
		// The operator short-circuits, so this holds only if each call returns false, and the
		// state check below shows that none of them moved the contract out of Offered.
		Assert.False(c.Cancel() || c.Decline() || c.Fail());
		Assert.Equal(Contract.State.Offered, c.ContractState);
		ConfigNode node = new ConfigNode("CONTRACT");
		c.Save(node);
		ExploreBody loaded = (ExploreBody)Contract.Load(node);
		Assert.Same(c.TargetBody, loaded.TargetBody);
		Assert.Equal(c.Description, loaded.Description);
		Assert.Equal(c.Parameters.Select(p => (p.GetType(), p.ID, p.Title, p.FundsCompletion, p.ReputationCompletion, p.ScienceCompletion)), loaded.Parameters.Select(p => (p.GetType(), p.ID, p.Title, p.FundsCompletion, p.ReputationCompletion, p.ScienceCompletion)));
		Assert.Equal((c.FundsAdvance, c.FundsCompletion, c.ReputationCompletion, c.ReputationFailure, c.expiryType, c.deadlineType), (loaded.FundsAdvance, loaded.FundsCompletion, loaded.ReputationCompletion, loaded.ReputationFailure, loaded.expiryType, loaded.deadlineType));
		loaded.Complete();
		Assert.Equal("Exploration of " + c.TargetBody.theName + " complete!", Host.Logs.Last());
	}
}
