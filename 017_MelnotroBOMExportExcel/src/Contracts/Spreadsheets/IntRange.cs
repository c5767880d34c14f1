/*
 * Inclusive, enumerable integer range where Count is Max - Min + 1, so (2, 5) yields 2, 3, 4, 5
 * and has Count 4.
 */
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.BOM.Export.Excel.Contracts.Spreadsheets;

public struct IntRange : IEnumerable<int>
{
    /// <summary>
    /// With Max one below Min, Count is 0 and enumeration yields nothing.
    /// </summary>
    public static IntRange Empty { get; } = new IntRange(0, -1);

    public int Min;
    public int Max;

    public IntRange(int minIdx, int maxIdx)
    {
        Min = minIdx;
        Max = maxIdx;
    }

    public int Count => Max - Min + 1;

    public IEnumerator<int> GetEnumerator()
    {
        for (int i = Min; i <= Max; i++)
        {
            yield return i;
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }
}
