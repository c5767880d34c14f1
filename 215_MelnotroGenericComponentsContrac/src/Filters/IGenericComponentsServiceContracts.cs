/*
 * Describes read-only contracts for a typed filter and its values. A filter has a name, a
 * FilterType and a set of values. Each value has text forms and a usage count, and can look up its
 * footprint asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melnotro.GenericComponents.Contracts.Filters
{
    public interface IGenericTypedFilter
    {
        string Name { get; }
        
        IReadOnlyCollection<IGenericTypedFilterValue> Values { get; }
        
        FilterType Type { get; }
        
        bool IsFootPrintsFilter { get; }
    }
    
    public interface IGenericTypedFilterValue
    {
        string TypedValue { get;}
        
        bool HasTypedValue { get; }
        
        string DisplayText { get; }
        
        string Value { get; }
        
        long UsageCount { get; }
        
        Task<string> GetFootPrintGuid();
    }
}
