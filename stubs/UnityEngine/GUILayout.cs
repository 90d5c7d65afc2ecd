// Engine stand-in: automatic-layout GUI, placing controls in 20 px rows from the current window's top left.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public sealed class GUILayoutOption
	{
		internal int type;
		internal float value;

		internal GUILayoutOption(int type, float value)
		{
			this.type = type;
			this.value = value;
		}
	}

	public static class GUILayout
	{
		private class Group
		{
			public bool horizontal;
			public float x, y, width, height;
		}

		private static Stack<Group> groups = new Stack<Group>();

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption(0, width);
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption(1, height);
		}

		public static GUILayoutOption ExpandWidth(bool expand)
		{
			return new GUILayoutOption(2, expand ? 1f : 0f);
		}

		public static GUILayoutOption ExpandHeight(bool expand)
		{
			return new GUILayoutOption(3, expand ? 1f : 0f);
		}

		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options)
		{
			screenRect.width = GUILayout.Option(options, 0, screenRect.width);
			screenRect.height = GUILayout.Option(options, 1, screenRect.height);
			GUI.Draw("window", screenRect, text, GUI.skin.window);
			groups.Clear();
			groups.Push(new Group { x = screenRect.x + 5f, y = screenRect.y + 20f });
			func(id);
			groups.Clear();
			return screenRect;
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
			GUI.Label(GUILayout.Place(options), text, GUI.skin.label);
		}

		public static void Box(string text, params GUILayoutOption[] options)
		{
			GUI.Draw("box", GUILayout.Place(options), text, GUI.skin.box);
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return GUI.Button(GUILayout.Place(options), text, GUI.skin.button);
		}

		public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
		{
			GUI.Draw("toggle", GUILayout.Place(options), text, null);
			return value != Host.TakePress(text);
		}

		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			value = Math.Clamp(value, Math.Min(leftValue, rightValue), Math.Max(leftValue, rightValue));
			GUI.Draw("slider", GUILayout.Place(options), value.ToString(CultureInfo.InvariantCulture), null);
			return value;
		}

		public static void Space(float pixels)
		{
			bool horizontal = groups.Count > 0 && groups.Peek().horizontal;
			GUILayout.Place(horizontal ? pixels : 0f, horizontal ? 0f : pixels);
		}

		/// <summary>
		/// Reserves nothing, unlike Unity, where a flexible space grows to push the controls after
		/// it to the group's far end.
		/// </summary>
		public static void FlexibleSpace()
		{
		}

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
			GUILayout.Begin(true);
		}

		public static void EndHorizontal()
		{
			GUILayout.End();
		}

		public static void BeginVertical(params GUILayoutOption[] options)
		{
			GUILayout.Begin(false);
		}

		public static void EndVertical()
		{
			GUILayout.End();
		}

		/// <summary>
		/// Neither clips nor scrolls and returns the position unchanged, unlike Unity, which
		/// returns it as moved by scrollbars or dragging.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			GUILayout.Begin(false);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			GUILayout.End();
		}

		private static float Option(GUILayoutOption[] options, int type, float value)
		{
			foreach (GUILayoutOption option in options)
			{
				if (option.type == type) value = option.value;
			}
			return value;
		}

		private static Rect Place(GUILayoutOption[] options)
		{
			// Without Width or Height options a control is 100 by 20 pixels, unlike Unity, which
			// fits it to its content; ExpandWidth and ExpandHeight options are never read.
			return GUILayout.Place(GUILayout.Option(options, 0, 100f), GUILayout.Option(options, 1, 20f));
		}

		// Outside any window a control sits at the screen's top left.
		private static Rect Place(float width, float height)
		{
			Group g = groups.Count > 0 ? groups.Peek() : new Group();
			Rect r = new Rect(g.x, g.y, width, height);
			if (g.horizontal)
			{
				g.x += width;
				g.width += width;
				g.height = Math.Max(g.height, height);
			}
			else
			{
				g.y += height;
				g.height += height;
				g.width = Math.Max(g.width, width);
			}
			return r;
		}

		private static void Begin(bool horizontal)
		{
			Group g = groups.Count > 0 ? groups.Peek() : new Group();
			groups.Push(new Group { horizontal = horizontal, x = g.x, y = g.y });
		}

		private static void End()
		{
			Group g = groups.Pop();
			GUILayout.Place(g.width, g.height);
		}
	}
}
