/*
 * Orders plotted waves by suffix: shorter suffixes first, equal lengths falling back to
 * culture-sensitive string comparison.
 */
namespace SimView;

using System.Collections.Generic;
using SDFInterfaces;


internal class TWaveSuffixComparator : Comparer<IPlottedWave>
{
    public override int Compare(IPlottedWave left, IPlottedWave right)
    {
        var LLeftSuffix = left.GetProperty_Suffix();
        var LRightSuffix = right.GetProperty_Suffix();

        var LResult = LLeftSuffix.Length - LRightSuffix.Length;

        // For example, suffix "2" sorts before "10" by length alone.
        if (LResult == 0)
        {
            return string.Compare(LLeftSuffix, LRightSuffix);
        }

        return LResult;
    }
}
