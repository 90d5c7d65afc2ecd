namespace Contracts.Parameters
{
  public class EnterOrbit : ContractParameter
  {
    public CelestialBody targetBody;

    public EnterOrbit(CelestialBody body)
    {
      targetBody = body;
    }

    protected override string GetTitle()
    {
      return "Enter orbit around " + targetBody.theName + ".";
    }
  }
}
