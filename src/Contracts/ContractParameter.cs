namespace Contracts
{
  public class ContractParameter
  {
    public Contract Root;
    public string ID;
    public float FundsCompletion, ReputationCompletion, ScienceCompletion;

    public string Title { get { return GetTitle(); } }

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
  }
}
