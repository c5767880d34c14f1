/*
 * Orders points by X coordinate only; a NaN difference counts as equal.
 */
namespace SimView;

using System;
using System.Collections.Generic;


internal class TDoublePointComparator : Comparer<TDoublePoint>
{
    public override int Compare(TDoublePoint left, TDoublePoint right)
    {
        var LResult = left.X - right.X;

        // Math.Sign throws on NaN, so NaN ties instead.
        if (double.IsNaN(LResult))
        {
            return 0;
        }

        return Math.Sign(LResult);
    }
}
