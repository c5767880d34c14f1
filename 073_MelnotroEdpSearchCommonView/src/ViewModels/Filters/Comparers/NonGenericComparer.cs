/*
 * Adapts a typed comparer to the non-generic IComparer. Each argument is cast to T, so an object
 * of another type throws InvalidCastException.
 */
using System.Collections.Generic;
using System.Collections;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Filters.Comparers
{
    public class NonGenericComparer<T> : IComparer
    {
        private IComparer<T> сomparer;
        public NonGenericComparer(IComparer<T> сomparer) => this.сomparer = сomparer;

        public int Compare(object a, object b) => сomparer.Compare((T)a, (T)b);
    }
}
