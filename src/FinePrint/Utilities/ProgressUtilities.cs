using System;
using System.Collections.Generic;
using KSPAchievements;

namespace FinePrint.Utilities
{
  public static class ProgressUtilities
  {
    // Unreached bodies passing the filter, at most depth steps (parent or child) from a reached one.
    public static List<CelestialBody> GetNextUnreached(int depth, Func<CelestialBody, bool> filter)
    {
      List<CelestialBody> bodies = FlightGlobals.fetch.bodies;
      List<CelestialBody> near = bodies.FindAll(b => ProgressTracking.Instance.GetBodyTree(b.bodyName).IsReached);
      List<CelestialBody> reached = new List<CelestialBody>(near);
      for (int step = 0; step < depth; step++)
        near = bodies.FindAll(b => near.Contains(b) || near.Exists(n => n.referenceBody == b || b.referenceBody == n));
      return bodies.FindAll(b => near.Contains(b) && !reached.Contains(b) && filter(b));
    }
  }
}
