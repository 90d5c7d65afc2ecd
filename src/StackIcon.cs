using System.Collections.Generic;
using UnityEngine;

public enum DefaultIcons
{
	WINGLETS,
	PARACHUTES,
	LANDING_LEG
}

public enum StackIconGrouping
{
	NONE,
	SAME_MODULE,
	SAME_TYPE,
	SYM_COUNTERPARTS
}

// A part's icon in the staging stack.
public class StackIcon : MonoBehaviour
{
	public Part partRef;
	public DefaultIcons icon;
	public Color iconColor = Color.white;
	public StageGroup stage;
	public int OriginalStageIndex;
	public bool expanded, grouped, isDisplayingInfo;
	public StackIcon groupLead;
	public List<StackIcon> groupedIcons = new List<StackIcon>();
	public Vector3 homePos;

	// A part's module is its class; its type is the part it was made from, whose name it bears.
	public string partModule => this.partRef.GetType().Name;
	public string partType => this.partRef.name;
	public StackIconGrouping IconGroupingRule => this.partRef.stackIconGrouping;
	public PartStates partState => this.partRef.State;

	public void SetIcon(DefaultIcons icon)
	{
		this.icon = icon;
	}

	public void SetIconColor(Color color)
	{
		this.iconColor = color;
	}

	public void addToGroup(StackIcon icon)
	{
		this.groupedIcons.AddUnique(icon);
		icon.grouped = true;
		icon.groupLead = this;
		this.groupLead = this;
	}

	// The grouped icons sit behind their lead.
	public void collapseGroup()
	{
		foreach (StackIcon icon in this.groupedIcons)
		{
			icon.homePos = this.homePos;
			icon.DoMove();
		}
	}

	public void DoMove()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash("position", this.homePos, "islocal", true, "easetype", iTween.EaseType.easeInOutSine, "time", 0.2f));
	}

	// An override moves the part to another stage; otherwise the index is where it was staged.
	public void SetInverseSequenceIndex(int index, bool seqOverride)
	{
		this.partRef.inverseStage = index;
		if (!seqOverride)
		{
			this.OriginalStageIndex = index;
		}
	}
}
