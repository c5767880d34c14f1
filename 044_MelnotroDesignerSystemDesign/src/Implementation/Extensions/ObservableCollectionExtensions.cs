/*
 * Adds the items to an ObservableCollection one at a time in enumeration order, so each item
 * raises its own change notification.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Melnotro.Designer.SystemDesign.Implementation.Extensions
{
    public static class ObservableCollectionExtensions
    {
        public static void AddRange<TSource>(this ObservableCollection<TSource> source, IEnumerable<TSource> items)
        {
            foreach (var item in items)
            {
                source.Add(item);
            }
        }
    }
}
