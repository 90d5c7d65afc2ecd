using System.Collections.Generic;
using UnityEngine;

// The staging stack: its stages top to bottom, numbered by their place, laid out below the
// stack's transform.
public class Staging : MonoBehaviour
{
	public static List<StageGroup> stages = new List<StageGroup>();
	public static List<StackIcon> Selection = new List<StackIcon>();
	public static bool hover;
	public static bool stackLocked;
	public static Transform StackTransform;
	private static Staging fetch;
	public StageGroup stageTemplate;
	public float stageSpacing = 0.5f;
	public float stackWidth = 1f;

	private void Awake()
	{
		Staging.fetch = this;
		Staging.StackTransform = base.transform;
		Staging.stages.Clear();
		Staging.Selection.Clear();
		Staging.hover = Staging.stackLocked = false;
	}

	// The stages show their controls while the cursor is over the stack.
	private void Update()
	{
		bool over = Mathf.Abs(ScreenSafeUI.MousePosition.x - base.transform.position.x) < this.stackWidth;
		if (over != Staging.hover)
		{
			Staging.hover = over;
			foreach (StageGroup stage in Staging.stages)
			{
				stage.ShowControls(over);
			}
		}
	}

	public static StageGroup AddStageAt(int index)
	{
		StageGroup stage = Object.Instantiate(Staging.fetch.stageTemplate);
		stage.transform.parent = Staging.StackTransform;
		stage.gameObject.SetActive(true);
		stage.SetLength();
		Staging.stages.Insert(index, stage);
		Staging.SortStages();
		stage.transform.position = stage.homePos;
		return stage;
	}

	public static void DeleteStage(StageGroup stage)
	{
		Staging.stages.Remove(stage);
		Object.Destroy(stage.gameObject);
		Staging.SortStages();
	}

	public static void DisableIcon(StackIcon icon)
	{
		Staging.Selection.Remove(icon);
		icon.gameObject.SetActive(false);
	}

	public static void OnStageDragStart(StageGroup stage)
	{
		stage.originalStage = stage.inverseStageIndex;
	}

	// The dragged stage takes the place below every other stage whose slot is above it.
	public static void OnStageDrag(StageGroup stage)
	{
		int index = 0;
		foreach (StageGroup other in Staging.stages)
		{
			if (other != stage && other.homePos.y > stage.transform.position.y)
			{
				index++;
			}
		}
		stage.possibleStage = stage.possibleIndex = index;
		if (index != Staging.stages.IndexOf(stage))
		{
			Staging.stages.Remove(stage);
			Staging.stages.Insert(index, stage);
			Staging.SortStages();
		}
	}

	public static void OnStageDragEnd(StageGroup stage)
	{
		Staging.SortStages();
		stage.DoMove();
	}

	// Numbers the stages by their place and moves each to its slot, except one being dragged.
	private static void SortStages()
	{
		Vector3 pos = Staging.StackTransform.position;
		for (int i = 0; i < Staging.stages.Count; i++)
		{
			StageGroup stage = Staging.stages[i];
			stage.SetInverseStageIndex(i);
			stage.homePos = pos;
			if (!stage.underDrag)
			{
				stage.DoMove();
			}
			pos += Vector3.down * (stage.length + Staging.fetch.stageSpacing);
		}
	}
}
