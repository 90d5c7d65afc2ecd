namespace Contracts
{
  public static class TextGen
  {
    static readonly string[] openings =
    {
      "{0}, a {1} outfit, has been watching {2} for some time.",
      "The {1} people at {0} can talk of little but {2}.",
      "{0} says it is {1} through and through, and it wants {2}."
    };

    static readonly string[] asks =
    {
      " They want us to {0} {1}, and they will pay well for it.",
      " Our task: {0} {1} and report back on what {2} is like.",
      " Nobody has yet come to {0} {1}; they want to be the ones who paid for it."
    };

    // {0} agent, {1} its mindset, {2} the body's text name, {3} its name; the seed picks the lines.
    public static string GenerateBackStories(string agentName, string mindset, string topic, string subject, string type, int seed)
    {
      System.Random random = new System.Random(seed);
      string opening = string.Format(openings[random.Next(openings.Length)], agentName, mindset.ToLowerInvariant(), topic);
      return opening + string.Format(asks[random.Next(asks.Length)], type.ToLowerInvariant(), topic, subject);
    }
  }
}
