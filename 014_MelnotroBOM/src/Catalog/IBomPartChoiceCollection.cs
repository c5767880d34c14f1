/*
 * Part choices that can be sorted, by default or with a given comparer, and updated from another
 * set.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.Catalog
{
    public interface IBomPartChoiceCollection : ICollection<IBomPartChoice>
    {
        void Sort();
        void Sort(IComparer<IBomPartChoice> comparer);
        bool Update(IEnumerable<IBomPartChoice> updateItems);
    }
}
