/*
 * Fills a crew tooltip prefab from a ProtoCrewMember. Tooltip_Crew_Setup sits beside a
 * TooltipController and receives its SetupTooltip message with the new instance, then passes the
 * stored Crew to the Tooltip_Crew found there. Setup writes the name, courage, stupidity and
 * badass state. In career mode it also writes the trait, a composed description, the experience
 * bar and the level marker; in other modes it hides those experience widgets.
 */
using UnityEngine;

namespace Tooltips
{
	/// <summary>
	/// This class is only a prefab for Tooltip_Crew_Setup.
	/// Tooltip_Crew_Setup calls this class.
	/// </summary>
	public class Tooltip_Crew : MonoBehaviour
	{
		public SpriteText textName;
		public UISlider courage;
		public UISlider stupidity;
		public UIStateToggleBtn badass;
		/* For the Career mode. */
		public UISlider xpSlider;
		public GameObject[] xpLevels;
		public SpriteText xpTrait;
		public SpriteTextRich xpDescription;

		public void Setup(ProtoCrewMember pcm)
		{
			if(textName != null)
			{
				textName.Text = pcm.name;
			}

			if(courage != null)
			{
				courage.Start();
				courage.Value = pcm.courage;
				courage.CalcSize();
			}
			if(stupidity != null)
			{
				stupidity.Start();
				stupidity.Value = pcm.stupidity;
				stupidity.CalcSize();
			}
			if(badass != null)
			{
				badass.SetState(pcm.isBadass ? 1 : 0);
			}

			if(HighLogic.CurrentGame.Mode == Game.Modes.CAREER)
			{
				if(xpTrait != null)
				{
					xpTrait.Text = pcm.experienceTrait.Title;
				}

				if(xpDescription != null)
				{
					// Sections are joined by a blank line, and each header is added only when its
					// section is non-empty. For example, description "A" with effects "B" gives
					// "A\n\nGameplay Effects:\nB", while an empty description gives just the
					// header and "B".
					string desc = pcm.experienceTrait.Description;
					string effects = pcm.experienceTrait.DescriptionEffects;
					if(!string.IsNullOrEmpty(effects))
					{
						desc = string.IsNullOrEmpty(desc) ? string.Empty : desc + "\n\n";
						desc += "Gameplay Effects:\n";
						desc += effects;
					}

					if(pcm.experience > 0F)
					{
						string log = KerbalRoster.GenerateExperienceLog(pcm.careerLog);
						if(!string.IsNullOrEmpty(log))
						{
							desc = string.IsNullOrEmpty(desc) ? string.Empty : desc + "\n\n";
							desc += "Experience Log:\n";
							desc += log;
						}
					}

					xpDescription.Text = desc;
				}

				if(xpSlider != null)
				{
					xpSlider.Start();
					xpSlider.Value = pcm.ExperienceLevelDelta;
					xpSlider.CalcSize();
				}
				// Only the marker whose index equals experienceLevel is shown. A level at or
				// beyond the array length leaves every marker hidden.
				if(xpLevels.Length != 0)
				{
					for(int i = 0; i < xpLevels.Length; i++)
					{
						if(i == pcm.experienceLevel)
							xpLevels[i].SetActive(true);
						else xpLevels[i].SetActive(false);
					}
				}
			}
			else
			{
				if(xpTrait != null)
					xpTrait.gameObject.SetActive(false);
				if(xpDescription != null)
					xpDescription.gameObject.SetActive(false);
				if(xpSlider != null)
					xpSlider.gameObject.SetActive(false);
				if(xpLevels.Length != 0)
				{
					for(int i = 0; i < xpLevels.Length; i++)
					{
						xpLevels[i].SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// This class is attached to a TooltipController object.
	/// Please refer to Tooltip_Crew for the actual display.
	/// </summary>
	[RequireComponent(typeof(TooltipController))]
	public class Tooltip_Crew_Setup : MonoBehaviour
	{
		private ProtoCrewMember _crew;

		public ProtoCrewMember Crew
		{
			get { return _crew; }
			set { _crew = value; }
		}

		public void SetupTooltip(GameObject tooltip)
		{
			Tooltip_Crew t = tooltip.GetComponent<Tooltip_Crew>();
			// A tooltip instance without Tooltip_Crew is left untouched.
			if(t == null)
				return;

			t.Setup(_crew);
		}
	}
}
