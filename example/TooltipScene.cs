/*
 * Builds a small UI scene with a camera, a UI manager and a button that carries a
 * TooltipController, a setup component and a Probe, then feeds pointer events to the button and
 * prints what tooltip appears. Run picks a mode from the first argument and reads the rest by
 * position, with defaults for anything missing. Control resets Host before making any object and
 * returns the Probe, which keeps the tooltip object it is handed. Point sets the mouse position,
 * sends one event and steps Host. Print and Background then read the shown tooltip and the
 * background found beside it.
 */
using System;
using Tooltips;
using UnityEngine;
using E = POINTER_INFO.INPUT_EVENT;

// tooltip [text title text x y anchor | dynamic text side | crew name courage stupidity badass trait experience log career]
public static class TooltipScene
{
	// Beside the setup component, it records the tooltip the controller builds.
	public class Probe : MonoBehaviour
	{
		/// <summary>
		/// Null until a tooltip is handed over; the Unity bool test on it is false for null or
		/// destroyed objects, which the "shown" checks rely on.
		/// </summary>
		public GameObject shown;

		/// <summary>
		/// Keeps only the latest tooltip object, so each later read sees the most recent one.
		/// </summary>
		void SetupTooltip(GameObject tooltip)
		{
			this.shown = tooltip;
		}
	}

	public static void Run(string[] a)
	{
		// Any mode other than "dynamic" or "crew", including a missing one, runs the text branch.
		string mode = Scene.Arg(a, 0, "text");
		Probe p;
		if (mode == "dynamic")
		{
			// Any side other than "right" puts the button at -480 and the pointer at 480.
			bool right = Scene.Arg(a, 2, "right") == "right";
			// The world x of ±480 is paired with a pointer x of 1440 or 480, so the two are always
			// 960 apart in either case.
			p = TooltipScene.Control<TooltipController_Dynamic>(TooltipScene.TextPrefab, right ? 480f : -480f);
			// This move happens before any text is set, so the next line reports whether a tooltip
			// appears without text.
			TooltipScene.Point(p, E.MOVE, right ? 1440f : 480f, 540f);
			Console.WriteLine("before SetText: " + (p.shown ? "shown" : "no tooltip"));
			p.GetComponent<TooltipController_Dynamic>().SetText("Info", Scene.Arg(a, 1, "Set at run time"));
			// A second move after SetText lets the controller act on the new text.
			TooltipScene.Point(p, E.MOVE, right ? 1440f : 480f, 540f);
			Console.WriteLine("anchor " + p.GetComponent<TooltipController>().anchorPosition);
		}
		else if (mode == "crew")
		{
			// Argument 8 defaults to true, which gives career mode; false gives sandbox.
			HighLogic.CurrentGame.Mode = Scene.Arg(a, 8, true) ? Game.Modes.CAREER : Game.Modes.SANDBOX;
			p = TooltipScene.Control<Tooltip_Crew_Setup>(TooltipScene.CrewPrefab, 0f);
			string trait = Scene.Arg(a, 5, "Pilot");
			// Argument positions: 1 name, 2 courage, 3 stupidity, 4 badass, 5 trait, 6 experience,
			// 7 career log, 8 career mode.
			ProtoCrewMember pcm = new ProtoCrewMember { name = Scene.Arg(a, 1, "Ada"), courage = Scene.Arg(a, 2, 0.5f), stupidity = Scene.Arg(a, 3, 0.25f), isBadass = Scene.Arg(a, 4, true), experience = Scene.Arg(a, 6, 5f) };
			pcm.experienceTrait = new ExperienceTrait { Title = trait, Description = "Trained as " + trait + ".", effects = new[] { "Uses " + trait + " skills" } };
			// The log is split on ';', so the default gives the two entries "Orbit Home" and "Land
			// Moon".
			pcm.careerLog.AddRange(Scene.Arg(a, 7, "Orbit Home;Land Moon").Split(';'));
			// Crew is set before the pointer move below, so the data is already there when the
			// move brings up a tooltip.
			p.GetComponent<Tooltip_Crew_Setup>().Crew = pcm;
			TooltipScene.Point(p, E.MOVE, 960f, 540f);
			Tooltip_Crew t = p.shown.GetComponent<Tooltip_Crew>();
			// FindIndex gives -1 when no level icon is active.
			Console.WriteLine("name " + t.textName.Text + ", courage " + t.courage.Value + ", stupidity " + t.stupidity.Value + ", badass state " + t.badass.StateNum + ", level icon " + Array.FindIndex(t.xpLevels, l => l.activeSelf));
			Console.WriteLine(t.xpTrait.gameObject.activeSelf ? "trait " + t.xpTrait.Text + ", xp bar " + t.xpSlider.Value + ", description:\n" + t.xpDescription.Text : "experience hidden");
		}
		else
		{
			p = TooltipScene.Control<TooltipController_Text>(TooltipScene.TextPrefab, 0f);
			TooltipController_Text c = p.GetComponent<TooltipController_Text>();
			c.title = Scene.Arg(a, 1, "Throttle");
			c.text = Scene.Arg(a, 2, "Sets the engines' thrust.\nHold Shift to raise it.");
			// Enum.Parse throws ArgumentException for a name that AnchorPos does not have.
			p.GetComponent<TooltipController>().anchorPosition = Enum.Parse<TooltipController.AnchorPos>(Scene.Arg(a, 5, "TopLeft"));
			float x = Scene.Arg(a, 3, 400f), y = Scene.Arg(a, 4, 300f);
			TooltipScene.Point(p, E.MOVE, x, y);
			TooltipScene.Print(p);
			// The second move shifts the pointer by (30, 10) and prints again, to show whether the
			// background follows it.
			TooltipScene.Point(p, E.MOVE, x + 30f, y + 10f);
			Console.Write("pointer moved by (30, 10): ");
			TooltipScene.Print(p);
			TooltipScene.Point(p, E.MOVE_OFF, x + 30f, y + 10f);
			Console.WriteLine("pointer off: " + (p.shown ? "shown" : "tooltip removed"));
			// Returns so that the shared Print below, meant for the dynamic and crew branches, is
			// skipped.
			return;
		}
		TooltipScene.Print(p);
	}

	/// <summary>
	/// Creates a named object, parents it, sets its local y and adds T. Sprites get the given width
	/// and a height of 10. Text gets a character size of 16. With the default width, a sprite is 0
	/// wide.
	/// </summary>
	static T Make<T>(string name, GameObject parent, float y, float width = 0f) where T : Component
	{
		GameObject obj = new GameObject(name);
		// A null parent leaves the object at the scene root.
		obj.transform.parent = parent ? parent.transform : null;
		obj.transform.localPosition = new Vector3(0f, y, 0f);
		T c = obj.AddComponent<T>();
		if (c is SpriteBase b)
		{
			b.width = width;
			b.height = 10f;
		}
		if (c is SpriteText s)
		{
			s.characterSize = 16f;
		}
		if (c is SpriteTextRich r)
		{
			r.characterSize = 16f;
		}
		return c;
	}

	// A UI camera with a pixel per unit, and a button whose tooltip the setup component T fills.
	public static Probe Control<T>(Func<GameObject> tooltipPrefab, float x) where T : Component
	{
		// Host is reset before any of this scene's objects are created.
		Host.Reset();
		Camera cam = new GameObject("UICamera").AddComponent<Camera>();
		// Half the screen height as the orthographic size gives one world unit per pixel: a
		// 1080-pixel screen gets size 540 and shows 1080 units top to bottom.
		cam.orthographicSize = Screen.height / 2f;
		UIManager ui = new GameObject("UIManager").AddComponent<UIManager>();
		ui.uiCameras = new[] { new EZCameraSettings { camera = cam } };
		ui.rayCamera = cam;
		BTButton button = TooltipScene.Make<BTButton>("Button", null, 0f), bg = TooltipScene.Make<BTButton>("Background", null, 0f);
		bg.topLeftBorder = bg.bottomRightBorder = new Vector2(4f, 4f);
		button.transform.position = new Vector3(x, 0f, 0f);
		TooltipController tc = button.gameObject.AddComponent<TooltipController>();
		// The factory runs once here, so each controller gets its own fresh prefab object.
		tc.tooltipPrefab = tooltipPrefab();
		tc.backgroundPrefab = bg;
		tc.backgroundBorder = 5f;
		// T is added only after the controller is configured, and the Probe is added last.
		button.gameObject.AddComponent<T>();
		return button.gameObject.AddComponent<Probe>();
	}

	public static GameObject TextPrefab()
	{
		Tooltip_Text t = TooltipScene.Make<Tooltip_Text>("TextTooltip", null, 0f);
		t.title = TooltipScene.Make<SpriteText>("Title", t.gameObject, 0f);
		t.title.Text = "Hint";
		t.text = TooltipScene.Make<SpriteTextRich>("Text", t.gameObject, -20f);
		return t.gameObject;
	}

	public static GameObject CrewPrefab()
	{
		Tooltip_Crew t = TooltipScene.Make<Tooltip_Crew>("CrewTooltip", null, 0f);
		GameObject o = t.gameObject;
		t.textName = TooltipScene.Make<SpriteText>("Name", o, 0f);
		t.courage = TooltipScene.Make<UISlider>("Courage", o, -20f, 100f);
		t.stupidity = TooltipScene.Make<UISlider>("Stupidity", o, -40f, 100f);
		t.badass = TooltipScene.Make<UIStateToggleBtn>("Badass", o, -60f, 10f);
		t.xpTrait = TooltipScene.Make<SpriteText>("Trait", o, -80f);
		t.xpSlider = TooltipScene.Make<UISlider>("Experience", o, -100f, 100f);
		t.xpLevels = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			t.xpLevels[i] = TooltipScene.Make<SpriteBase>("Level" + i, o, -120f, 10f).gameObject;
		}
		t.xpDescription = TooltipScene.Make<SpriteTextRich>("Description", o, -140f);
		return o;
	}

	public static void Point(Probe p, E evt, float x, float y)
	{
		// The mouse position is set before the event is sent, so anything that reads Input during
		// OnInput sees the new point.
		Input.mousePosition = new Vector3(x, y, 0f);
		POINTER_INFO ptr = new POINTER_INFO { evt = evt };
		p.GetComponent<BTButton>().OnInput(ref ptr);
		// One Host step follows each event.
		Host.Step();
	}

	// The background's size and its centre in screen pixels.
	public static Rect Background(Probe p)
	{
		// Expects the tooltip to have a parent whose children include a BTButton, and takes the
		// first one found; a null shown throws here.
		BTButton bg = p.shown.transform.parent.GetComponentInChildren<BTButton>();
		Vector3 c = Camera.allCameras[0].WorldToScreenPoint(bg.transform.position);
		// The centre is rounded to whole pixels; width and height are the sprite's own size.
		return new Rect(Mathf.Round(c.x), Mathf.Round(c.y), bg.width, bg.height);
	}

	static void Print(Probe p)
	{
		// A crew tooltip has no Tooltip_Text, so t tests false and only the background is printed.
		Tooltip_Text t = p.shown.GetComponent<Tooltip_Text>();
		Rect b = TooltipScene.Background(p);
		// Line breaks in the text are printed as \n so each report stays on one line.
		Console.WriteLine((t ? "title \"" + t.title.Text + "\", text \"" + t.text.Text.Replace("\n", "\\n") + "\", " : string.Empty) + "background " + b.width + "x" + b.height + " centred at (" + b.x + ", " + b.y + ")");
	}
}
