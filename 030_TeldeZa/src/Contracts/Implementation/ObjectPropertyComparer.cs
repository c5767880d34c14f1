/*
 * Compares an object-valued property by handing it to a nested comparer chosen from the value, and
 * wraps any nested difference as an ObjectPropertyDifference.
 */
using System;
using TeldeZa.Contracts.Differences;

namespace TeldeZa.Contracts.Implementation
{
    internal class ObjectPropertyComparer<TObj, TValue> : PropertyComparer<TObj, TValue>
    {
        private readonly Func<TValue, IObjectComparer> getPropertyComparer;

        public ObjectPropertyComparer(string name, IComparisonContext context, GetPropertyValueFunc<TObj, TValue> getPropertyValue,
            Func<TValue, IObjectComparer> getPropertyComparer) : base(name, context, getPropertyValue)
        {
            this.getPropertyComparer = getPropertyComparer;
        }

        public override PropertyDifference Compare(TObj obj1, TObj obj2)
        {
            TValue value1 = GetPropertyValueFunc(obj1, false);
            TValue value2 = GetPropertyValueFunc(obj2, false);

            if (value1 == null && value2 == null)
                return null;

            // The target value picks the comparer when present, otherwise the base value does, so
            // a removed value still finds one; the nested Compare then decides Added, Removed or
            // Updated.
            IObjectComparer comparer = getPropertyComparer(value2 != null ? value2 : value1);
            ObjectDifference difference = comparer.Compare(value1, value2);
            if (difference != null)
                return new Differences.ObjectPropertyDifference(Name, null, difference);

            return null;
        }
    }
}
