/*
 * Ordinal, case-insensitive string equality; two nulls count as equal.
 */
using System;

namespace Melnotro.Infrastructure.Helpers
{
  internal static class StringHelper
  {
    internal static bool SameText(this string str1, string str2)
    => string.Equals(str1, str2, StringComparison.OrdinalIgnoreCase);
  }
}
