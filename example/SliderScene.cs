/*
 * Resizes a slider's track and knob to a given length and content-to-view ratio, then prints the
 * resulting widths. Build and Print are also used by the scroll list and research scrollbar
 * scenes.
 */
using System;
using UnityEngine;

// slider [length=400] [content=1200] [view=300]
public static class SliderScene
{
	public static void Run(string[] args)
	{
		Host.Reset();
		BrametroSlider s = (BrametroSlider)SliderScene.Build(new GameObject("Slider").AddComponent<BrametroSlider>());
		Host.Step();
		s.ResizeScrollbar(Scene.Arg(args, 0, 400f));
		s.ResizeKnob(Scene.Arg(args, 1, 1200f), Scene.Arg(args, 2, 300f));
		SliderScene.Print(s);
	}

	/// <summary>
	/// Gives the slider one filled and one empty layer on its own object and a knob on a separate
	/// object. The track and layers are 200 wide, the knob is 20x20 and stopKnobFromEdge is 10.
	/// </summary>
	public static UISlider Build(UISlider s)
	{
		s.filledLayers = new SpriteBase[] { s.gameObject.AddComponent<SpriteBase>() };
		s.emptyLayers = new SpriteBase[] { s.gameObject.AddComponent<SpriteBase>() };
		s.knobLayers = new SpriteBase[] { new GameObject("Knob").AddComponent<SpriteBase>() };
		s.width = s.filledLayers[0].width = s.emptyLayers[0].width = 200f;
		s.knobSize = new Vector2(20f, 20f);
		s.stopKnobFromEdge = 10f;
		return s;
	}

	public static void Print(UISlider s)
	{
		Console.WriteLine("track " + s.width + ", layers " + s.filledLayers[0].width + "/" + s.emptyLayers[0].width + ", knob " + s.knobLayers[0].width + (s.knobLayers[0].gameObject.activeSelf ? "" : " (hidden)") + ", stop from edge " + s.stopKnobFromEdge);
	}
}
