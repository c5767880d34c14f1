/*
 * Comparer that also exposes a settable ascending or descending sort direction.
 */
using System.Collections;
using System.ComponentModel;

namespace PDNAnalyzer.UI.Infrastructure;

public interface ICustomSorter : IComparer
{
    public ListSortDirection SortDirection { get; set; }
}
