/*
 * Reports every pair of filter values as equal, so sorting with it imposes no order of its own.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Filters.Comparers
{
    internal class EqualComparer : IComparer<ParameterFilterValueViewModel>
    {
        public int Compare(ParameterFilterValueViewModel x, ParameterFilterValueViewModel y)
        {
            return 0;
        }
    }
}
