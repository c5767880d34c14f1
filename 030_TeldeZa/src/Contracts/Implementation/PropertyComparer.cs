/*
 * Holds what every property comparer shares: the display name, the comparison context, a
 * two-argument value getter, and optional metadata and ignore callbacks. Derived types supply
 * Compare and may override GetPropertyValueAsString. A callback left null means no metadata and
 * never ignored.
 */
using TeldeZa.Contracts.Differences;
using System;

namespace TeldeZa.Contracts.Implementation
{
    public abstract class PropertyComparer<TObj, TValue> : IPropertyComparer<TObj>
    {
        /// <summary>
        /// getPropertyValueFunc must be set, since derived Compare implementations call it
        /// directly; the other callbacks may be null.
        /// </summary>
        public PropertyComparer(string name, IComparisonContext context, GetPropertyValueFunc<TObj, TValue> getPropertyValueFunc,
            Func<TObj,string> getPropertyMetadataFunc = null, Func<TObj, TObj, bool> getIgnoreInCompareFunc = null, Func<TObj, bool> getIgnoreInAddFunc = null)
        {
            Context = context;
            Name = name;

            GetPropertyValueFunc = getPropertyValueFunc;
            GetPropertyMetadataFunc = getPropertyMetadataFunc;
            GetIgnoreInCompareFunc = getIgnoreInCompareFunc;
            GetIgnoreInAddFunc = getIgnoreInAddFunc;
        }

        public IComparisonContext Context { get; }

        public string Name { get; }

        public abstract PropertyDifference Compare(TObj obj1, TObj obj2);

        /// <summary>
        /// Null by default, so a comparer that does not override this adds no display string to an
        /// added object's property values.
        /// </summary>
        public virtual string GetPropertyValueAsString(TObj obj)
        {
            return null;
        }

        protected GetPropertyValueFunc<TObj, TValue> GetPropertyValueFunc { get; }
        protected Func<TObj, string> GetPropertyMetadataFunc { get; }
        protected Func<TObj, TObj, bool> GetIgnoreInCompareFunc { get; }
        protected Func<TObj, bool> GetIgnoreInAddFunc { get; }

        public string GetPropertyMetadata(TObj obj)
        {
            return GetPropertyMetadataFunc != null ? GetPropertyMetadataFunc(obj) : null;
        }

        /// <summary>
        /// Returns false when no callback is set, so the property is compared.
        /// </summary>
        public bool GetIgnoreInCompare(TObj obj1, TObj obj2)
        {
            return GetIgnoreInCompareFunc != null && GetIgnoreInCompareFunc(obj1, obj2);
        }

        public bool GetIgnoreInAdd(TObj obj)
        {
            return GetIgnoreInAddFunc != null && GetIgnoreInAddFunc(obj);
        }
    }
}
