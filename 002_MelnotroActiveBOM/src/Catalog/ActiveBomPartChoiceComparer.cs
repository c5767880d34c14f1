/*
 * Orders active part choices by rank, placing null before any instance and treating a choice
 * without a rank as rank 3; Rank hands out one lazily built shared instance.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.ActiveBOM.Catalog;

internal sealed class ActiveBomPartChoiceComparer : IComparer<IActiveBomPartChoice>
{
    private static readonly Lazy<IComparer<IActiveBomPartChoice>> rankComparer =
        new Lazy<IComparer<IActiveBomPartChoice>>(() => new ActiveBomPartChoiceComparer(RankComparison));

    private readonly Comparison<IActiveBomPartChoice> comparison;

    private ActiveBomPartChoiceComparer(Comparison<IActiveBomPartChoice> comparison)
    {
        this.comparison = comparison;
    }

    public static IComparer<IActiveBomPartChoice> Rank => rankComparer.Value;

    public int Compare(IActiveBomPartChoice x, IActiveBomPartChoice y)
    {
        if (ReferenceEquals(x, y))
        {
            return 0;
        }

        if (x is null)
        {
            return -1;
        }

        if (y is null)
        {
            return 1;
        }

        return comparison(x, y);
    }

    private static int RankComparison(IActiveBomPartChoice x, IActiveBomPartChoice y)
    {
        // Example: ranks 1 and unset give 1 - 3 = -2, so the ranked choice sorts first; an
        // explicit rank 3 ties with an unset one.
        var rankX = x.HasRank() ? x.Rank : 3;
        var rankY = y.HasRank() ? y.Rank : 3;
        return rankX - rankY;
    }
}
