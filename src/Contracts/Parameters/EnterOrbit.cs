/*
 * A goal to orbit a body. The body is saved as its index under "body", matching the constructor's
 * argument name, so that ContractParameter.Load can rebuild it.
 */
namespace Contracts.Parameters
{
  public class EnterOrbit : ContractParameter
  {
    public CelestialBody targetBody;

    public EnterOrbit(CelestialBody body)
    {
      targetBody = body;
    }

    protected override void OnSave(ConfigNode node)
    {
      node.AddValue("body", targetBody.flightGlobalsIndex);
    }

    protected override string GetTitle()
    {
      return "Enter orbit around " + targetBody.theName + ".";
    }
  }
}
