/*
 * Sequence helpers that accept null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Infrastructure.Helpers
{
  public static class CollectionHelper
  {
    public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable)
    {
      if (enumerable == null)
        return true;

      // Collections report emptiness through Count without enumerating. Other sequences fall back
      // to Any, which starts an enumeration.
      if (enumerable is ICollection nongenericCollection)
        return nongenericCollection.Count == 0;

      if (enumerable is ICollection<T> genericCollection)
        return genericCollection.Count == 0;

      return !enumerable.Any();
    }

    public static void Foreach<T>(this IEnumerable<T> enumerable, Action<T> action)
    {
      // A null sequence is skipped rather than throwing.
      if (enumerable == null)
        return;

      foreach (var item in enumerable)
        action(item);
    }
  }
}
