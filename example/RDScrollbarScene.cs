/*
 * Sizes a research scrollbar's track and knob, scrolls it and prints the knob position. It then
 * presses its slider once with a counting delegate attached and once after removing it.
 */
using System;
using UnityEngine;

// rdscrollbar [position=0.25] [length=400] [content=1200] [view=300]
public static class RDScrollbarScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		RDScrollbar bar = new GameObject("Scrollbar").AddComponent<RDScrollbar>();
		// Build fills in the UISlider found on the scrollbar's own object.
		UISlider s = SliderScene.Build(bar.GetComponent<UISlider>());
		bar.ResizeScrollbar(Scene.Arg(args, 1, 400f));
		bar.ResizeKnob(Scene.Arg(args, 2, 1200f), Scene.Arg(args, 3, 300f));
		SliderScene.Print(s);
		bar.ScrollTo(Scene.Arg(args, 0, 0.25f));
		Console.WriteLine("knob at x " + s.GetKnob().transform.localPosition.x + ", GetScrollPos " + bar.GetScrollPos());
		int calls = 0;
		EZInputDelegate count = (ref POINTER_INFO ptr) => calls++;
		POINTER_INFO press = new POINTER_INFO { evt = POINTER_INFO.INPUT_EVENT.PRESS };
		bar.AddInputDelegate(count);
		s.OnInput(ref press);
		bar.RemoveInputDelegate(count);
		s.OnInput(ref press);
		// The count shows how many of the two presses reached the delegate.
		Console.WriteLine("presses before and after removing the delegate: " + calls + " call(s)");
	}
}
