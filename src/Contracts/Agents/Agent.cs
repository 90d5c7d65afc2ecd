using System.Collections.Generic;

namespace Contracts.Agents
{
  public class Agent
  {
    // The agencies that offer contracts; generation picks one by the mission seed.
    public static List<Agent> Agencies = new List<Agent>();

    public string Name;
    public string[] Mentality;

    public Agent(string name, params string[] mentality)
    {
      Name = name;
      Mentality = mentality;
    }

    public string GetMindsetString()
    {
      return string.Join(", ", Mentality);
    }
  }
}
