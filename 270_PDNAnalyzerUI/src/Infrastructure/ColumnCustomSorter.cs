/*
 * Compares column values by their ToString text using StringHelper.Comparator, and negates the
 * result unless SortDirection is Ascending.
 */
using PDNAnalyzer.Contracts.Helpers;
using System.ComponentModel;

namespace PDNAnalyzer.UI.Infrastructure;

public class ColumnCustomSorter : ICustomSorter
{
    public int Compare(object x, object y)
    {
        // A null value is passed to the comparator as a null string.
        var xString = x?.ToString();
        var yString = y?.ToString();

        var result = SortDirection == ListSortDirection.Ascending
            ? StringHelper.Comparator.Compare(xString, yString)
            : StringHelper.Comparator.Compare(xString, yString)  * -1;
        return result;
    }

    public ListSortDirection SortDirection { get; set; }
}
