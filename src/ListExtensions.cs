/*
 * Adds to a list only when Contains finds no equal item, returning whether it added.
 */
using System.Collections.Generic;

public static class ListExtensions
{
	public static bool AddUnique<T>(this List<T> list, T item)
	{
		if (list.Contains(item))
		{
			return false;
		}
		list.Add(item);
		return true;
	}
}
