/*
 * Orders filter values by their display text using NaturalStringComparer. A null item passes null
 * text on to that comparer.
 */
using System.Collections.Generic;

using Melnotro.Edp.Search.Common.Interfaces.Sorting;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Filters.Comparers
{
    internal class TextValueNaturalComparer : IComparer<ParameterFilterValueViewModel>
    {
        private readonly NaturalStringComparer comparer = new NaturalStringComparer();

        public int Compare(ParameterFilterValueViewModel x, ParameterFilterValueViewModel y)
        {
            return comparer.Compare(x?.DisplayValue, y?.DisplayValue);
        }
    }
}
