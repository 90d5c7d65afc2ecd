// Stands in for UniLinq, the engine-safe LINQ library: its extension methods hand on to System.Linq.
using System;
using System.Collections.Generic;

namespace UniLinq
{
	public static class Enumerable
	{
		public static bool All<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
		{
			return System.Linq.Enumerable.All(source, predicate);
		}
	}
}
