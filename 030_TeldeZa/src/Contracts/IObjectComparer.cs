/*
 * Contract for comparers that turn two objects into an ObjectDifference and supply each object's
 * display text, name, handle, group and kind. Ignored properties are set either as a list of names
 * or as a callback that takes a property name.
 */
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Matching;
using System.Collections.Generic;

namespace TeldeZa.Contracts
{
    public delegate bool IsPropertyIgnoredFunc(string propertyName);

    public interface IObjectComparer
    {
        ObjectDifference Compare(object obj1, object obj2);

        IMatchingMethodsProvider MatchingMethodsProvider { get; }

        string GetDisplayText(object obj);

        string GetName(object obj);

        string GetHandle(object obj);

        string GetGroup(object obj);

        string GetKind(object obj);

        IComparisonContext Context { get; }

        void RegisterProperties();

        void SetPropertiesToIgnore(IEnumerable<string> properties);

        IsPropertyIgnoredFunc GetIsPropertyIgnoredCallback();

        void SetIsPropertyIgnoredCallback(IsPropertyIgnoredFunc callback);
    }
}
