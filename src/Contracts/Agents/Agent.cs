using System.Collections.Generic;

namespace Contracts.Agents
{
  public class Agent
  {
    // The agencies that offer contracts; generation picks one by the mission seed.
    public static List<Agent> Agencies = new List<Agent>();

    public string Name;
    public List<string> Mentality;

    public Agent(string name, params string[] mentality)
    {
      Name = name;
      Mentality = new List<string>(mentality);
    }

    public string GetMindsetString()
    {
      if (Mentality.Count < 2)
        return Mentality.Count == 0 ? "unremarkable" : Mentality[0];
      return string.Join(", ", Mentality.GetRange(0, Mentality.Count - 1)) + " and " + Mentality[Mentality.Count - 1];
    }
  }
}
