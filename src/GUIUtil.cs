/*
 * Immediate-mode GUILayout helpers that draw a control and return the edited value. The caller has
 * to store the result and pass it back in on the next GUI pass.
 */
using System;
using UnityEngine;

public static class GUIUtil
{
	public static float LabelHorizontalSlider(string label, float value, float min, float max, string format, GUILayoutOption[] options)
	{
		GUILayout.BeginHorizontal();
		GUILayout.Label(label);
		value = GUILayout.HorizontalSlider(value, min, max, options);
		// The label comes after the slider, so it shows this pass's dragged value.
		GUILayout.Label(value.ToString(format));
		GUILayout.EndHorizontal();
		return value;
	}

	// One toggle per flag, columns to a row.
	public static T EnumFlagField<T>(string label, T value, int count, int columns, Func<int, T> getValue, Func<int, string> getName, Func<T, int> toInt, Func<int, T> fromInt)
	{
		int mask = toInt(value);
		GUILayout.BeginVertical();
		GUILayout.Label(label);
		for (int i = 0; i < count; i++)
		{
			// A row opens at every multiple of columns and closes at the last column or the last
			// item. With 5 items and 2 columns, the rows are {0,1}, {2,3} and {4}. A columns value
			// of 0 throws DivideByZeroException.
			if (i % columns == 0)
				GUILayout.BeginHorizontal();
			int flag = toInt(getValue(i));
			// A flag shows as on only if all of its bits are set. Switching it on sets all of its
			// bits, and switching it off clears them.
			mask = GUILayout.Toggle((mask & flag) == flag, getName(i)) ? mask | flag : mask & ~flag;
			if (i % columns == columns - 1 || i == count - 1)
				GUILayout.EndHorizontal();
		}
		GUILayout.EndVertical();
		return fromInt(mask);
	}
}
