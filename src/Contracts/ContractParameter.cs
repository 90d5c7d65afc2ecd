/*
 * Base class for the goals inside a contract. Save writes the type, id and rewards, then the
 * subclass's OnSave data. Load rebuilds the parameter through a constructor found by reflection.
 * It reads each constructor argument by that argument's name, then restores the rewards. The id
 * and Root are set afterwards by Contract.Load.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Contracts
{
  public class ContractParameter
  {
    public Contract Root;
    public string ID;
    public float FundsCompletion, ReputationCompletion, ScienceCompletion;

    public string Title { get { return GetTitle(); } }

    /// <summary>
    /// Without an override, the title is the parameter's id.
    /// </summary>
    protected virtual string GetTitle()
    {
      return ID;
    }

    public void SetFunds(float completion, CelestialBody where)
    {
      FundsCompletion = completion;
    }

    public void SetReputation(float completion, CelestialBody where)
    {
      ReputationCompletion = completion;
    }

    public void SetScience(float completion, CelestialBody where)
    {
      ScienceCompletion = completion;
    }

    public void Save(ConfigNode node)
    {
      node.AddValue("type", GetType().FullName);
      node.AddValue("id", ID);
      node.AddValue("funds", FundsCompletion);
      node.AddValue("reputation", ReputationCompletion);
      node.AddValue("science", ScienceCompletion);
      OnSave(node);
    }

    // The parameter is made again through its constructor, each argument read under its own name as
    // OnSave wrote it: a body as its index into the flight globals body list, an enum by name.
    public static ContractParameter Load(ConfigNode node)
    {
      // Takes the first public constructor that reflection returns.
      ConstructorInfo constructor = Type.GetType(node.GetValue("type")).GetConstructors()[0];
      // A CelestialBody argument is read as an index into FlightGlobals.fetch.bodies; every other
      // argument goes through Enum.Parse, so a non-enum type throws ArgumentException. For
      // example, a body saved as 1 under "body" gives bodies[1].
      ContractParameter parameter = (ContractParameter)constructor.Invoke(constructor.GetParameters().Select(a => a.ParameterType == typeof(CelestialBody)
        ? FlightGlobals.fetch.bodies[int.Parse(node.GetValue(a.Name))]
        : Enum.Parse(a.ParameterType, node.GetValue(a.Name))).ToArray());
      // Rewards are restored after construction, with a null body.
      parameter.SetFunds(float.Parse(node.GetValue("funds")), null);
      parameter.SetReputation(float.Parse(node.GetValue("reputation")), null);
      parameter.SetScience(float.Parse(node.GetValue("science")), null);
      return parameter;
    }

    /// <summary>
    /// Overrides must save each constructor argument under the argument's own name, or Load cannot
    /// find it.
    /// </summary>
    protected virtual void OnSave(ConfigNode node) { }
  }
}
