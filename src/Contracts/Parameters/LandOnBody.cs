/*
 * A goal to land on a body. The body is saved as its index under "body", matching the
 * constructor's argument name, so that ContractParameter.Load can rebuild it.
 */
namespace Contracts.Parameters
{
  public class LandOnBody : ContractParameter
  {
    public CelestialBody targetBody;

    public LandOnBody(CelestialBody body)
    {
      targetBody = body;
    }

    protected override void OnSave(ConfigNode node)
    {
      node.AddValue("body", targetBody.flightGlobalsIndex);
    }

    protected override string GetTitle()
    {
      return "Land on " + targetBody.theName + ".";
    }
  }
}
