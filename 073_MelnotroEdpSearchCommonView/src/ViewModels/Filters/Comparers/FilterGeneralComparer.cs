/*
 * Wraps another comparer so that selected filter values sort ahead of unselected ones. The inner
 * comparer is consulted only when both values have the same selection state.
 */
using System.Collections.Generic;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Filters.Comparers
{
    public class FilterGeneralComparer : IComparer<ParameterFilterValueViewModel>
    {
        private readonly IComparer<ParameterFilterValueViewModel> subComparer;

        public FilterGeneralComparer(IComparer<ParameterFilterValueViewModel> subComparer)
        {
            this.subComparer = subComparer;
        }

        /// <summary>
        /// Both arguments must be non-null, because IsSelected is read before any delegation.
        /// </summary>
        public int Compare(ParameterFilterValueViewModel x, ParameterFilterValueViewModel y)
        {
            // Process selected at top
            if (x.IsSelected != y.IsSelected)
            {
                // The arguments are reversed. With x selected and y not, false.CompareTo(true)
                // returns -1, so x comes first.
                return y.IsSelected.CompareTo(x.IsSelected);
            }

            return this.subComparer.Compare(x, y);
        }
    }
}
