/*
 * Compares one property of two TObj objects into a PropertyDifference, renders its value and
 * metadata as strings, and reports whether to skip it.
 */
using TeldeZa.Contracts.Differences;

namespace TeldeZa.Contracts
{
    public interface IPropertyComparer<TObj>
    {
        string Name { get; }

        PropertyDifference Compare(TObj obj1, TObj obj2);

        string GetPropertyValueAsString(TObj obj);

        string GetPropertyMetadata(TObj obj);

        bool GetIgnoreInCompare(TObj obj1, TObj obj2);

        bool GetIgnoreInAdd(TObj obj);

        IComparisonContext Context { get; }
    }
}
