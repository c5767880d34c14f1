/*
 * Orders parameter filter groups for display by running a fixed chain of criteria and taking the
 * first one that gives a non-zero answer. Each criterion returns null when it has no opinion and 0
 * when it sees the pair as tied, and either result passes the decision to the next criterion. The
 * chain puts favorites first, then top-most relevant groups in their list order, then favorites by
 * the time they were marked, and last, groups by summed result count, descending, with the name
 * breaking ties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Search.Common.View.ViewModels;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Filters
{
    public class FilterGroupComparer : IComparer<ParameterFilterGroupViewModel>, IComparer
    {
        /// <summary>
        /// Criteria in priority order; Compare walks them in array order, so moving an entry
        /// changes which rule wins.
        /// </summary>
        private readonly Func<ParameterFilterGroupViewModel, ParameterFilterGroupViewModel, int?>[] compareFuncs;

        public FilterGroupComparer()
        {
            compareFuncs = new Func<ParameterFilterGroupViewModel, ParameterFilterGroupViewModel, int?>[]
            {
                CompareIsFavorite,
                CompareIsTopMostRelevant,
                CompareIsFavoriteTimeStamp,
                CompareFacetCount,
            };
        }

        private int? CompareIsFavorite(ParameterFilterGroupViewModel x, ParameterFilterGroupViewModel y)
        {
            if (x.IsFavorite && y.IsFavorite)
            {
                return 0;
            }

            if (x.IsFavorite)
            {
                return -1;
            }

            if (y.IsFavorite)
            {
                return 1;
            }

            return null;
        }

        private int? CompareIsFavoriteTimeStamp(ParameterFilterGroupViewModel x, ParameterFilterGroupViewModel y)
        {
            if (!x.IsFavoriteFiltersEnabled || !y.IsFavoriteFiltersEnabled || !x.IsFavorite || !y.IsFavorite)
            {
                return null;
            }

            // An earlier timestamp sorts first, so a group marked favorite before another stays
            // above it.
            return x.IsFavoriteTimeStamp.CompareTo(y.IsFavoriteTimeStamp);
        }

        private int? CompareIsTopMostRelevant(ParameterFilterGroupViewModel x, ParameterFilterGroupViewModel y)
        {
            var x1 = x.IsTopMostRelevant;
            var y1 = y.IsTopMostRelevant;
            if (x1 && y1)
            {
                // Both are top-most, so their position in the top-most name list decides; for
                // example, order 0 sorts before order 1.
                return x.GetTopMostRelevantOrder().CompareTo(y.GetTopMostRelevantOrder());
            }

            if (x1)
            {
                return -1;
            }

            if (y1)
            {
                return 1;
            }

            return null;
        }

        private int? CompareFacetCount(ParameterFilterGroupViewModel x, ParameterFilterGroupViewModel y)
        {
            // Values without a result count add nothing; for example, counts 5, null and 3 sum to
            // 8.
            var xCount = x.Values.Sum(v => v.ResultsCount ?? 0);
            var yCount = y.Values.Sum(v => v.ResultsCount ?? 0);
            // With totals 10 and 4, 10.CompareTo(4) is 1, negated below to -1, so the group with
            // 10 comes first; equal totals fall back to name order.
            if (xCount == yCount)
            {
                return x.Name.CompareTo(y.Name);
            }

            // reverse so that count desc
            return xCount.CompareTo(yCount) * -1;
        }

        /// <summary>
        /// Returns 0 only when no criterion gives a non-zero result, for example two non-favorite,
        /// non-top-most groups with equal totals and equal names.
        /// </summary>
        public int Compare(ParameterFilterGroupViewModel x, ParameterFilterGroupViewModel y)
            => compareFuncs.Select(f => f(x, y)).FirstOrDefault(c => c.HasValue && c.Value != 0) ?? 0;

        public int Compare(object? x, object? y)
        {
            if (x is ParameterFilterGroupViewModel xValue && y is ParameterFilterGroupViewModel yValue)
            {
                return Compare(xValue, yValue);
            }

            // Arguments that are not both groups fall back to x's own IComparable ordering, or to
            // 0 when x is not comparable.
            return x is IComparable comparableX ? comparableX.CompareTo(y) : 0;
        }
    }
}
