/*
 * Level counts the thresholds in levelExperience that experience has reached, and
 * ExperienceLevelDelta is the fraction of the way to the next one.
 */
using System.Collections.Generic;

public class ProtoCrewMember
{
	// Experience needed for each level after level 0.
	public static float[] levelExperience = { 2f, 4f, 8f, 16f, 32f };

	public string name;
	public float courage;
	public float stupidity;
	public bool isBadass;
	public ExperienceTrait experienceTrait;
	public float experience;
	public List<string> careerLog = new List<string>();

	public int experienceLevel
	{
		get
		{
			int level = 0;
			// Thresholds must rise, as the loop stops at the first one not reached: 5 experience
			// passes 2 and 4 but not 8, giving level 2.
			while (level < levelExperience.Length && this.experience >= levelExperience[level])
			{
				level++;
			}
			return level;
		}
	}

	public float ExperienceLevelDelta
	{
		get
		{
			int level = this.experienceLevel;
			if (level >= levelExperience.Length)
			{
				return 1f;
			}
			// At 5 experience, level 2, this gives (5 − 4) / (8 − 4) = 0.25; past the last
			// threshold the result is 1.
			float from = level == 0 ? 0f : levelExperience[level - 1];
			return (this.experience - from) / (levelExperience[level] - from);
		}
	}
}

public class ExperienceTrait
{
	public string Title;
	public string Description;
	public string[] effects = new string[0];

	public string DescriptionEffects
	{
		get { return string.Join("\n", this.effects); }
	}
}

public static class KerbalRoster
{
	public static string GenerateExperienceLog(List<string> log)
	{
		return string.Join("\n", log);
	}
}

public class Game
{
	public enum Modes
	{
		SANDBOX,
		CAREER
	}

	public Modes Mode;
}
