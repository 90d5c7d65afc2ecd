/*
 * Adds items of the given heights to a scroll list tied to a slider. It prints the content
 * extents, the active items with their y positions and the slider state right after adding, a
 * frame later, and optionally after clearing.
 */
using System;
using UnityEngine;

// scrolllist [heights=40,60,80,120] [view=150] [clear=true]
public static class ScrollListScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		UISlider s = SliderScene.Build(new GameObject("Slider").AddComponent<BrametroSlider>());
		BrametroScrollList list = new GameObject("List").AddComponent<BrametroScrollList>();
		list.slider = s;
		list.viewableArea = new Vector2(200f, Scene.Arg(args, 1, 150f));
		Host.Step();
		foreach (string h in Scene.Arg(args, 0, "40,60,80,120").Split(','))
		{
			SpriteBase item = new GameObject("Item" + list.transform.childCount).AddComponent<SpriteBase>();
			item.height = float.Parse(h, System.Globalization.CultureInfo.InvariantCulture);
			list.AddItem(item);
		}
		// There are three passes when clearing is on and two otherwise. Pass 0 prints without
		// stepping, and pass 2 clears before its step.
		for (int i = 0; i < (Scene.Arg(args, 2, true) ? 3 : 2); i++)
		{
			if (i == 2)
			{
				list.ClearList(true);
			}
			if (i > 0)
			{
				Host.Step();
			}
			string shown = "";
			foreach (SpriteBase item in list.GetComponentsInChildren<SpriteBase>())
			{
				shown += item.gameObject.activeSelf ? " " + item.name + " at y " + item.transform.localPosition.y : "";
			}
			Console.Write(new string[] { "added", "a frame later", "cleared, a frame later" }[i] + ": content " + list.ContentExtents + ", shown:" + shown + "\n  ");
			SliderScene.Print(s);
		}
	}
}
