/*
 * Sorts filter values by DigitalValue, ascending. A null item or a missing value counts as zero,
 * so -1 sorts before it.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Filters.Comparers
{
    internal class DigitalFilterValueComparer : IComparer<ParameterFilterValueViewModel>
    {
        public int Compare(ParameterFilterValueViewModel x, ParameterFilterValueViewModel y)
        {
            return (x?.DigitalValue ?? 0).CompareTo(y?.DigitalValue ?? 0);
        }
    }
}
