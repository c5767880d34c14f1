/*
 * Decides equality of active part choices by requiring the same PartChoiceType and then deferring
 * to the base catalog's default part choice comparer. Hash codes XOR the type's hash with the base
 * comparer's hash, mirroring those two equality steps.
 */
using System;
using System.Collections.Generic;
using Melnotro.BOM.Catalog;
using MelnotroBomPartChoice = Melnotro.BOM.Catalog.IBomPartChoice;

namespace Melnotro.ActiveBOM.Catalog;

internal sealed class ActiveBomPartChoiceEqualityComparer : IEqualityComparer<IActiveBomPartChoice>
{
    private static readonly Lazy<IEqualityComparer<IActiveBomPartChoice>> defaultComparer =
        new Lazy<IEqualityComparer<IActiveBomPartChoice>>(() => new ActiveBomPartChoiceEqualityComparer());

    private static readonly Lazy<IEqualityComparer<MelnotroBomPartChoice>> bomPartChoiceComparer =
        new Lazy<IEqualityComparer<MelnotroBomPartChoice>>(() => Melnotro.BOM.Catalog.BomPartChoiceEqualityComparer.Default);

    private ActiveBomPartChoiceEqualityComparer()
    {
    }

    public static IEqualityComparer<IActiveBomPartChoice> Default => defaultComparer.Value;

    bool IEqualityComparer<IActiveBomPartChoice>.Equals(IActiveBomPartChoice x, IActiveBomPartChoice y)
    {
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        if (x is null || y is null)
        {
            return false;
        }

        // Checked first so choices of different kinds are never equal, even when the base comparer
        // would match them.
        if (x.PartChoiceType != y.PartChoiceType)
        {
            return false;
        }

        return BomPartChoiceComparer.Equals(x, y);
    }

    int IEqualityComparer<IActiveBomPartChoice>.GetHashCode(IActiveBomPartChoice obj)
    {
        if (obj is null)
        {
            return 0;
        }

        return obj.PartChoiceType.GetHashCode() ^ BomPartChoiceComparer.GetHashCode(obj);
    }

    /// <summary>
    /// Within this class the name BomPartChoiceComparer resolves to this property, so the Equals
    /// and GetHashCode calls above go to the base comparer instance rather than to a type.
    /// </summary>
    private static IEqualityComparer<MelnotroBomPartChoice> BomPartChoiceComparer => bomPartChoiceComparer.Value;
}
