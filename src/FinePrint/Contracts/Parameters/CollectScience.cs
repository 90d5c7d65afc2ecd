/*
 * A goal to collect science near a body or on its surface. It saves the body index under "body"
 * and the location under "location", the names of its constructor's arguments, which
 * ContractParameter.Load reads back.
 */
using Contracts;

namespace FinePrint.Contracts.Parameters
{
  public enum BodyLocation { Space, Surface }

  public class CollectScience : ContractParameter
  {
    public CelestialBody targetBody;
    public BodyLocation location;

    public CollectScience(CelestialBody body, BodyLocation location)
    {
      targetBody = body;
      this.location = location;
    }

    protected override void OnSave(ConfigNode node)
    {
      node.AddValue("body", targetBody.flightGlobalsIndex);
      // The enum is written by name, which is the form Load's Enum.Parse expects.
      node.AddValue("location", location);
    }

    protected override string GetTitle()
    {
      return "Collect science " + (location == BodyLocation.Space ? "in space near " : "on the surface of ") + targetBody.theName + ".";
    }
  }
}
