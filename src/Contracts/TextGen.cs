namespace Contracts
{
  public static class TextGen
  {
    // {0} the agent, {1} its mindset, {2} the body's text name, {3} the contract's kind.
    static readonly string[] openings = { "{0}, a {1} outfit, has its eye on {2}.", "The {1} people at {0} talk of little but {2}." };
    static readonly string[] asks = { " They want us to {3} it, and will pay well.", " Nobody has come to {3} {2} yet; they want to be first." };

    // The seed picks the lines.
    public static string GenerateBackStories(string agentName, string mindset, string topic, string subject, string type, int seed)
    {
      System.Random random = new System.Random(seed);
      string text = openings[random.Next(openings.Length)] + asks[random.Next(asks.Length)];
      return string.Format(text, agentName, mindset.ToLowerInvariant(), topic, type.ToLowerInvariant());
    }
  }
}
