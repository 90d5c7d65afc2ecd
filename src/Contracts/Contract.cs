using System;
using System.Collections.Generic;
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
    public DeadlineType expiryType = DeadlineType.Floating;
    public DeadlineType deadlineType = DeadlineType.Floating;

    public string Title { get { return GetTitle(); } }
    public string Description { get { return GetDescription(); } }
    public string Synopsys { get { return GetSynopsys(); } }
    public string Hash { get { return GetType().Name + ":" + GetHashString(); } }

    // Seeds the engine's random numbers with the mission seed, so a seed always gives the same
    // agent and the same choices; null when the type's requirements or generation refuse.
    public static Contract Generate(Type contractType, ContractPrestige prestige, int seed)
    {
      Contract contract = (Contract)Activator.CreateInstance(contractType);
      contract.Prestige = prestige;
      contract.MissionSeed = seed;
      UnityEngine.Random.InitState(seed);
      contract.Agent = Agent.Agencies[UnityEngine.Random.Range(0, Agent.Agencies.Count)];
      if (!contract.MeetRequirements() || !contract.Generate())
        return null;
      return contract;
    }

    public void Save(ConfigNode node)
    {
      node.AddValue("type", GetType().FullName);
      node.AddValue("prestige", Prestige);
      node.AddValue("seed", MissionSeed);
      node.AddValue("agent", Agent.Name);
      node.AddValue("state", ContractState);
      OnSave(node);
    }

    public static Contract Load(ConfigNode node)
    {
      Contract contract = (Contract)Activator.CreateInstance(Type.GetType(node.GetValue("type")));
      contract.Prestige = (ContractPrestige)Enum.Parse(typeof(ContractPrestige), node.GetValue("prestige"));
      contract.MissionSeed = int.Parse(node.GetValue("seed"));
      contract.Agent = Agent.Agencies.Find(a => a.Name == node.GetValue("agent"));
      contract.ContractState = (State)Enum.Parse(typeof(State), node.GetValue("state"));
      contract.OnLoad(node);
      return contract;
    }

    public void Complete()
    {
      ContractState = State.Completed;
      UnityEngine.Debug.Log(MessageCompleted());
    }

    public bool Cancel() { return Close(CanBeCancelled(), State.Cancelled); }
    public bool Decline() { return Close(CanBeDeclined(), State.Declined); }
    public bool Fail() { return Close(CanBeFailed(), State.Failed); }

    bool Close(bool allowed, State to)
    {
      if (allowed)
        ContractState = to;
      return allowed;
    }

    protected ContractParameter AddParameter(ContractParameter parameter, string id)
    {
      parameter.Root = this;
      parameter.ID = id;
      Parameters.Add(parameter);
      return parameter;
    }

    // True when every keyword is new to the contract.
    protected bool AddKeywords(params string[] keywords)
    {
      bool added = true;
      foreach (string keyword in keywords)
      {
        if (Keywords.Contains(keyword))
          added = false;
        else
          Keywords.Add(keyword);
      }
      return added;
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
