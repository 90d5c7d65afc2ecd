using System.Collections.Generic;
using UnityEngine;

// The staging stack: stages top to bottom below its transform, numbered by their place.
public class Staging : MonoBehaviour
{
	public static List<StageGroup> stages = new List<StageGroup>();
	public static List<StackIcon> Selection = new List<StackIcon>();
	public static bool hover, stackLocked;
	public static Transform StackTransform;
	private static Staging fetch;
	public StageGroup stageTemplate;
	public float stageSpacing = 0.5f;

	private void Awake()
	{
		Staging.fetch = this;
		Staging.StackTransform = base.transform;
		Staging.stages.Clear();
		Staging.Selection.Clear();
		Staging.hover = Staging.stackLocked = false;
	}

	// The stages show their controls while the cursor is within a unit of the stack.
	private void Update()
	{
		bool over = Mathf.Abs(ScreenSafeUI.MousePosition.x - base.transform.position.x) < 1f;
		if (over != Staging.hover)
		{
			Staging.hover = over;
			Staging.stages.ForEach(s => s.ShowControls(over));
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

	// The dragged stage goes below every other stage whose place is above it.
	public static void OnStageDrag(StageGroup stage)
	{
		stage.possibleStage = stage.possibleIndex = Staging.stages.FindAll(s => s != stage && s.homePos.y > stage.transform.position.y).Count;
		if (stage.possibleIndex != Staging.stages.IndexOf(stage))
		{
			Staging.stages.Remove(stage);
			Staging.stages.Insert(stage.possibleIndex, stage);
			Staging.SortStages();
		}
	}

	public static void OnStageDragEnd(StageGroup stage)
	{
		Staging.SortStages();
		stage.DoMove();
	}

	// Numbers the stages and sends each to its place, but for one being dragged.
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
