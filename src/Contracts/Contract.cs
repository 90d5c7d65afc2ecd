/*
 * Base class for contracts. Generate creates a contract of the given type, seeds Unity's random
 * generator and picks an agency. It then runs the subclass requirement check and the subclass
 * generation. Save writes the common fields, one PARAM child per parameter, and then the subclass
 * data. Load reads the same keys, so the two must change together. State changes go through Close,
 * which checks the subclass permission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.Agents;

namespace Contracts
{
  public abstract class Contract
  {
    public enum ContractPrestige { Trivial, Significant, Exceptional }
    public enum DeadlineType { None, Floating, Fixed }
    public enum State { Offered, Completed, Cancelled, Declined, Failed }

    public Agent Agent;
    public int MissionSeed;
    public bool IgnoresWeight;
    public ContractPrestige Prestige;
    public State ContractState;
    public float FundsAdvance, FundsCompletion, ReputationCompletion, ReputationFailure;
    public List<ContractParameter> Parameters = new List<ContractParameter>();
    public List<string> Keywords = new List<string>();
    public DeadlineType expiryType = DeadlineType.Floating, deadlineType = DeadlineType.Floating;

    public string Title { get { return GetTitle(); } }
    public string Description { get { return GetDescription(); } }
    public string Synopsys { get { return GetSynopsys(); } }
    /// <summary>
    /// Hash joins the runtime type name with the subclass's hash string.
    /// </summary>
    public string Hash { get { return GetType().Name + ":" + GetHashString(); } }

    // The seed drives the random choices; null when the requirements or the generation refuse.
    public static Contract Generate(Type contractType, ContractPrestige prestige, int seed)
    {
      Contract contract = (Contract)Activator.CreateInstance(contractType);
      contract.Prestige = prestige;
      contract.MissionSeed = seed;
      // This seeds the global UnityEngine.Random, so the same seed repeats the agency pick and any
      // random calls in the subclass generation.
      UnityEngine.Random.InitState(seed);
      // The upper bound is exclusive, so the pick falls in 0..Count-1. With no agencies, indexing
      // the empty list throws.
      contract.Agent = Agent.Agencies[UnityEngine.Random.Range(0, Agent.Agencies.Count)];
      // Because && short-circuits, the subclass Generate runs only when the requirements pass.
      return contract.MeetRequirements() && contract.Generate() ? contract : null;
    }

    public void Save(ConfigNode node)
    {
      // The full name is what Load hands to Type.GetType, which finds it only for types that
      // method can resolve by name alone.
      node.AddValue("type", GetType().FullName);
      node.AddValue("prestige", Prestige);
      node.AddValue("seed", MissionSeed);
      node.AddValue("agent", Agent.Name);
      node.AddValue("state", ContractState);
      node.AddValue("fundsAdvance", FundsAdvance);
      node.AddValue("fundsCompletion", FundsCompletion);
      node.AddValue("reputationCompletion", ReputationCompletion);
      node.AddValue("reputationFailure", ReputationFailure);
      node.AddValue("expiryType", expiryType);
      node.AddValue("deadlineType", deadlineType);
      foreach (ContractParameter parameter in Parameters)
        parameter.Save(node.AddNode("PARAM"));
      OnSave(node);
    }

    public static Contract Load(ConfigNode node)
    {
      // A node without "type" gives null here, and Type.GetType throws on null.
      Contract contract = (Contract)Activator.CreateInstance(Type.GetType(node.GetValue("type")));
      contract.Prestige = Enum.Parse<ContractPrestige>(node.GetValue("prestige"));
      contract.MissionSeed = int.Parse(node.GetValue("seed"));
      // Agent stays null if no agency has the saved name.
      contract.Agent = Agent.Agencies.Find(a => a.Name == node.GetValue("agent"));
      contract.ContractState = Enum.Parse<State>(node.GetValue("state"));
      contract.SetFunds(float.Parse(node.GetValue("fundsAdvance")), float.Parse(node.GetValue("fundsCompletion")), null);
      contract.SetReputation(float.Parse(node.GetValue("reputationCompletion")), float.Parse(node.GetValue("reputationFailure")), null);
      contract.expiryType = Enum.Parse<DeadlineType>(node.GetValue("expiryType"));
      contract.deadlineType = Enum.Parse<DeadlineType>(node.GetValue("deadlineType"));
      foreach (ConfigNode parameterNode in node.GetNodes("PARAM"))
        contract.AddParameter(ContractParameter.Load(parameterNode), parameterNode.GetValue("id"));
      // OnLoad runs last, after the common fields and parameters are in place.
      contract.OnLoad(node);
      return contract;
    }

    public void Complete()
    {
      ContractState = State.Completed;
      // Complete has no permission check, unlike Cancel, Decline and Fail.
      UnityEngine.Debug.Log(MessageCompleted());
    }

    public bool Cancel() { return Close(CanBeCancelled(), State.Cancelled); }
    public bool Decline() { return Close(CanBeDeclined(), State.Declined); }
    public bool Fail() { return Close(CanBeFailed(), State.Failed); }

    bool Close(bool allowed, State to)
    {
      // When the action is not allowed, the state is left as it was. For example, if CanBeDeclined
      // is false, Decline returns false and an Offered contract stays Offered.
      ContractState = allowed ? to : ContractState;
      return allowed;
    }

    protected ContractParameter AddParameter(ContractParameter parameter, string id)
    {
      parameter.Root = this;
      parameter.ID = id;
      Parameters.Add(parameter);
      return parameter;
    }

    // True when every keyword was new.
    protected bool AddKeywords(params string[] keywords)
    {
      int count = Keywords.Count;
      // Union drops repeats both against the existing keywords and within the arguments. Adding
      // ("b", "b") to ["a"] gives ["a", "b"], but 2 is not 1 + 2, so the result is false.
      Keywords = Keywords.Union(keywords).ToList();
      return Keywords.Count == count + keywords.Length;
    }

    protected void SetFunds(float advance, float completion, CelestialBody where)
    {
      FundsAdvance = advance;
      FundsCompletion = completion;
    }

    protected void SetReputation(float completion, float failure, CelestialBody where)
    {
      ReputationCompletion = completion;
      ReputationFailure = failure;
    }

    /// <summary>
    /// Public, and checked by the static Generate before the subclass Generate runs.
    /// </summary>
    public abstract bool MeetRequirements();
    protected abstract string GetTitle();
    protected abstract string GetDescription();
    protected abstract string GetSynopsys();
    protected abstract string MessageCompleted();
    protected abstract bool Generate();
    protected abstract string GetHashString();
    protected virtual void OnLoad(ConfigNode node) { }
    protected virtual void OnSave(ConfigNode node) { }
    public virtual bool CanBeCancelled() { return true; }
    public virtual bool CanBeDeclined() { return true; }
    public virtual bool CanBeFailed() { return true; }
  }
}
