using System.Collections.Generic;

namespace Melnotro.GenericComponents.Contracts.Filters
{
    /// <summary>
    /// Orders the values of a generic-component filter (by magnitude where they carry units).
    /// </summary>
    public interface IGenericTypedFiltersComparer : IComparer<IGenericTypedFilterValue>
    {
    }
}
