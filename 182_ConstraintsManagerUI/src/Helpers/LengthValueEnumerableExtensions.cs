using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.UI.Helpers;

/// <summary>
/// The largest and smallest length a sequence gives (an empty sequence has none and throws, as
/// Max and Min do).
/// </summary>
public static class LengthValueEnumerableExtensions
{
    public static LengthValue MaxLength<T>(this IEnumerable<T> source, Func<T, LengthValue> selector) =>
        source.Select(selector).Aggregate((max, value) => value.CompareTo(max) > 0 ? value : max);

    public static LengthValue MinLength<T>(this IEnumerable<T> source, Func<T, LengthValue> selector) =>
        source.Select(selector).Aggregate((min, value) => value.CompareTo(min) < 0 ? value : min);
}
