/*
 * Treats two solutions as equal when both have manufacturer data, their manufacturers match (same
 * normalized name ignoring case, or overlapping manufacturer name sets), and their normalized part
 * numbers match ignoring case. The hash uses the part number alone, because the overlap test gives
 * no single value to hash.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.ActiveBOM.Catalog;

internal sealed class ActiveBomSolutionEqualityComparer : IEqualityComparer<IActiveBomSolution>
{
    private static readonly Lazy<IEqualityComparer<IActiveBomSolution>> defaultComparer =
        new Lazy<IEqualityComparer<IActiveBomSolution>>(() => new ActiveBomSolutionEqualityComparer());

    public static IEqualityComparer<IActiveBomSolution> Default => defaultComparer.Value;

    public bool Equals(IActiveBomSolution x, IActiveBomSolution y)
    {
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        if (x is null || y is null)
        {
            return false;
        }

        // A solution without manufacturer data equals only itself, which the reference check above
        // already caught.
        if (!x.HasManufacturerData() || !y.HasManufacturerData())
        {
            return false;
        }

        return IsSameManufacturer(x, y) && IsSameManufacturerPartNo(x, y);
    }

    public int GetHashCode(IActiveBomSolution obj)
    {
        if (obj is null)
        {
            return 0;
        }

        // Upper-casing keeps the hash in step with the case-insensitive comparison: "abc-1" and
        // "ABC-1" hash alike.
        return obj.ManufacturerPartNoNormalized.ToUpperInvariant().GetHashCode();
    }

    private bool IsSameManufacturer(IActiveBomSolution x, IActiveBomSolution y)
    {
        if (string.Equals(x.ManufacturerNormalized, y.ManufacturerNormalized, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        return x.ManufacturerNames.Overlaps(y.ManufacturerNames);
    }

    private bool IsSameManufacturerPartNo(IActiveBomSolution x, IActiveBomSolution y)
    {
        return string.Equals(x.ManufacturerPartNoNormalized, y.ManufacturerPartNoNormalized, StringComparison.OrdinalIgnoreCase);
    }
}
