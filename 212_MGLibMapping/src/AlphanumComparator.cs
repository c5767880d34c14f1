/*
 * Orders footprint pin names so that digit runs compare by numeric value; it is used to sort each
 * gate's pin items before they are written out.
 */
using System.Collections.Generic;

namespace MGLibMapping;

internal class AlphanumComparator : IComparer<SymbolData.Item>
{
  public int Compare(SymbolData.Item? x, SymbolData.Item? y)
  {
    if (x!.FootprintPinName == null || y!.FootprintPinName == null)
    {
      return 0;
    }
    int lx = x.FootprintPinName.Length;
    int ly = y.FootprintPinName.Length;

    // At the first index where both names hold a digit, the parsed digit runs decide. For example,
    // "A2" against "A10" gives 2 - 10 = -8. If the numbers are equal, the whole strings are
    // compared instead.
    for (int mx = 0; mx < lx && mx < ly; mx++)
    {
      if (!char.IsDigit(x.FootprintPinName[mx]) ||
          !char.IsDigit(y.FootprintPinName[mx]))
      {
        // Normal comparison
        var diff = x.FootprintPinName[mx] - y.FootprintPinName[mx];
        if (diff != 0)
        {
          return diff;
        }
      }
      else
      {
        // Compare the numbers in both strings
        int n1, n2;
        n1 = GetNumber(x.FootprintPinName, mx);
        n2 = GetNumber(y.FootprintPinName, mx);

        if (n1 != n2)
        {
          return n1 - n2;
        }
        return x.FootprintPinName.CompareTo(y.FootprintPinName);
      }
    }

    return 0;
  }

  private int GetNumber(string s, int startIdx)
  {
    int i;
    for (i = startIdx; i < s.Length && char.IsDigit(s[i]); i++) ;
    return int.Parse(s.Substring(startIdx, i - startIdx));
  }

}
