using System.Collections.Generic;
using UnityEngine;

namespace KSPAchievements
{
  // Progress at one body: reached or not, the achievements made there, the trees of its moons.
  public class CelestialBodySubtree
  {
    public CelestialBody Body;
    public bool IsReached;
    public List<string> completedNodes = new List<string>();
    public List<CelestialBodySubtree> childTrees = new List<CelestialBodySubtree>();
  }

  public class ProgressTracking : MonoBehaviour
  {
    public static ProgressTracking Instance;
    public List<CelestialBodySubtree> celestialBodyNodes = new List<CelestialBodySubtree>();
    public CelestialBodySubtree celestialBodyHome;

    // One tree for each body the flight globals hold at the time.
    private void Awake()
    {
      Instance = this;
      foreach (CelestialBody body in FlightGlobals.fetch.bodies)
        celestialBodyNodes.Add(new CelestialBodySubtree { Body = body });
      foreach (CelestialBodySubtree tree in celestialBodyNodes)
        tree.childTrees = celestialBodyNodes.FindAll(t => t.Body.referenceBody == tree.Body);
      celestialBodyHome = GetBodyTree(FlightGlobals.GetHomeBodyName());
    }

    public CelestialBodySubtree GetBodyTree(string bodyName)
    {
      return celestialBodyNodes.Find(t => t.Body.bodyName == bodyName);
    }

    public bool NodeComplete(string bodyName, string node)
    {
      return GetBodyTree(bodyName)?.completedNodes.Contains(node) == true;
    }
  }
}
