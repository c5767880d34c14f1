/*
 * Orders wave indices by comparing the names they point to in a shared array, using
 * case-insensitive ordinal comparison.
 */
using System;
using System.Collections.Generic;

namespace SimView;

internal class TWaveIndexComparator : IComparer<int>
{
    private string[] FWaveNames;

    public TWaveIndexComparator(string[] argArrayStrings)
    {
        FWaveNames = argArrayStrings;
    }

    public int Compare(int x, int y)
    {
        return string.Compare(FWaveNames[x], FWaveNames[y], StringComparison.OrdinalIgnoreCase);
    }
}
