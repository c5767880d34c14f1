/*
 * Compares a plain-valued property with an equality comparer applied to the raw values. When the
 * values differ, it reports both sides as display strings built from the user representation.
 */
using System;
using TeldeZa.Contracts.Differences;
using TeldeZa.Helpers;

namespace TeldeZa.Contracts.Implementation
{
    public class SimplePropertyComparer<TObj, TValue> : PropertyComparer<TObj, TValue>
    {
        private readonly IValueConverter<TValue> converter;

        public SimplePropertyComparer(string name, IComparisonContext context, GetPropertyValueFunc<TObj, TValue> getPropertyValueFunc,
            System.Collections.Generic.IEqualityComparer<TValue> comparer = null, IValueConverter<TValue> converter = null,
            Func<TObj, string> getPropertyMetadataFunc = null, Func<TObj, TObj, bool> getIgnoreInCompareFunc = null, Func<TObj, bool> getIgnoreInAddFunc = null) : 
            base (name, context, getPropertyValueFunc, getPropertyMetadataFunc, getIgnoreInCompareFunc, getIgnoreInAddFunc)
        {
            // With no comparer given, EqualityComparer<TValue>.Default supplies the type's default
            // equality.
            Comparer = comparer ?? System.Collections.Generic.EqualityComparer<TValue>.Default;
            this.converter = converter;
        }

        protected System.Collections.Generic.IEqualityComparer<TValue> Comparer { get; }

        public override string GetPropertyValueAsString(TObj obj)
        {
            TValue val = this.GetPropertyValueFunc(obj, true);

            // Strings are returned as read and bypass the converter, whereas the ToString path
            // used by Compare does apply a converter to strings.
            if (val is string)
                return val.ToString();

            return this.ToString(val);
        }

        /// <summary>
        /// Tries a converter first, then invariant-culture formatting for double and float, then
        /// the value's own ToString; a null value with no converter gives null.
        /// </summary>
        protected string ToString(TValue value)
        {
            if(converter != null)
                return converter.ToString(value, Context);

            if (value is double dbl)
                return dbl.ToStringInvariant();
            else if (value is float fl)
                return fl.ToStringInvariant();   
            else
                return value?.ToString();
        }

        public override PropertyDifference Compare(TObj obj1, TObj obj2)
        {
            TValue val1 = GetPropertyValueFunc(obj1, false);
            TValue val2 = GetPropertyValueFunc(obj2, false);

            // Equality is tested on the raw values (userRepresentation false), while the reported
            // strings come from the user representation, so values that compare equal produce no
            // difference.
            if (Comparer.Equals(val1, val2))
                return null;

            string meta1 = GetPropertyMetadata(obj1);
            string meta2 = GetPropertyMetadata(obj2);

            return new SimplePropertyDifference(Name, null, ToString(GetPropertyValueFunc(obj1, true)), ToString(GetPropertyValueFunc(obj2, true)), meta1, meta2);
        }
    }
}
