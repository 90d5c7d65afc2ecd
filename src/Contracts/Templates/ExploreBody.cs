/*
 * Defines an exceptional-prestige contract that sends the player to a celestial body. Generate
 * chooses the target and attaches orbit and space-science parameters, adding landing and
 * surface-science parameters only for bodies with a PQS controller. The chosen body is the only
 * state kept. It is saved as its flightGlobalsIndex in OnSave, restored in OnLoad, and used in the
 * title, synopsis, description, completion message and hash string.
 */
using System.Collections.Generic;
using System.Linq;
using Contracts.Agents;
using Contracts.Parameters;
using FinePrint.Contracts.Parameters;
using FinePrint.Utilities;
using KSP.UI.Screens;
using KSPAchievements;
using UnityEngine;

namespace Contracts.Templates
{

  [System.Serializable]
  public class ExploreBody : Contract
  {
    [SerializeField]
    protected CelestialBody targetBody;

    // properties
    public CelestialBody TargetBody { get { return targetBody; } }

    public override bool MeetRequirements()
    {
      // The contract is offered only once the home body's "kerbinSrfLandedLaunchPad" progress node
      // is complete.
      return ProgressTracking.Instance.NodeComplete(FlightGlobals.GetHomeBodyName(), "kerbinSrfLandedLaunchPad");
    }

    protected override string GetDescription()
    {
      return TextGen.GenerateBackStories(Agent.Name, Agent.GetMindsetString(), targetBody.theName, targetBody.name, "Explore", MissionSeed);
    }

    protected override string GetSynopsys()
    {
      return "Explore " + targetBody.theName + ".";
    }

    protected override string GetTitle()
    {
      return "Explore " + targetBody.theName + ".";
    }

    protected override string MessageCompleted()
    {
      return "Exploration of " + targetBody.theName + " complete!";
    }

    protected override void OnLoad(ConfigNode node)
    {
      // Without the value, targetBody keeps its current value. A non-numeric value makes int.Parse
      // throw, and an out-of-range index fails the list lookup.
      if (node.HasValue("targetBody"))
        targetBody = FlightGlobals.fetch.bodies[int.Parse(node.GetValue("targetBody"))];
    }

    protected override void OnSave(ConfigNode node)
    {
      // The body is stored by index, not by name, which is the form OnLoad parses back.
      node.AddValue("targetBody", targetBody.flightGlobalsIndex);
    }

    protected override bool Generate()
    {
      IgnoresWeight = true;

      // At any other prestige, Generate returns false and no contract is produced.
      if (Prestige != ContractPrestige.Exceptional)
        return false;

      // The first child tree of the home body's progress tree is targeted until it is reached.
      if (!ProgressTracking.Instance.celestialBodyHome.childTrees[0].IsReached)
        targetBody = ProgressTracking.Instance.celestialBodyHome.childTrees[0].Body;
      else
      {
        // The filter removes the Sun, and an empty candidate list aborts generation.
        List<CelestialBody> possBodies = ProgressUtilities.GetNextUnreached(2, cb => cb != Planetarium.fetch.Sun);
        if (possBodies.Count == 0)
          return false;
        // The integer Random.Range excludes its upper bound, so the index runs from 0 to Count -
        // 1.
        targetBody = possBodies[UnityEngine.Random.Range(0, possBodies.Count)];
      }

      ContractParameter enterOrbit = AddParameter(new EnterOrbit(targetBody), "kerbinSrfLandedLaunchPad");
      enterOrbit.SetFunds(5000f, targetBody);
      enterOrbit.SetReputation(2f, null);

      ContractParameter collectSci = AddParameter(new CollectScience(targetBody, BodyLocation.Space), "Collect 4 units of science in low space orbit.");
      collectSci.SetFunds(5000f, targetBody);
      collectSci.SetReputation(1f, null);
      collectSci.SetScience(4f, null);

      // With a PQS controller the parameters pay 25000 funds, 6 reputation and 8 science in total.
      // Without one they pay 10000 funds, 3 reputation and 4 science.
      if (targetBody.pqsController != null)
      {
        ContractParameter landOn = AddParameter(new LandOnBody(targetBody), "landed");
        landOn.SetFunds(10000f, targetBody);
        landOn.SetReputation(2f, null);

        ContractParameter collectSciSurf = AddParameter(new CollectScience(targetBody, BodyLocation.Surface), "Collect 4 units of science on the surface.");
        collectSciSurf.SetFunds(5000f, targetBody);
        collectSciSurf.SetReputation(1f, null);
        collectSciSurf.SetScience(4f, null);
      }

      AddKeywords("ExploreBody");
      // Neither an expiry nor a deadline applies.
      expiryType = DeadlineType.None;
      deadlineType = DeadlineType.None;
      SetFunds(25000, 50000, targetBody);
      SetReputation(12f, 6f, null);
      return true;
    }

    /// <summary>
    /// This contract can't be cancelled, declined or failed.
    /// </summary>
    public override bool CanBeCancelled()
    {
      return false;
    }

    public override bool CanBeDeclined()
    {
      return false;
    }

    public override bool CanBeFailed()
    {
      return false;
    }

    protected override string GetHashString()
    {
      // The hash string is the body's name field, not theName.
      return targetBody.name;
    }
  }
}
