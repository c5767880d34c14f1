/*
 * Base for typed comparers that turn two versions of an object into an ObjectDifference tree.
 * Derived types register property comparers through the RegisterProperty overloads. Compare picks
 * Added, Removed or Updated by which side is null, gathers property values or property differences
 * from the registered list, and adds an optional collection difference from CompareItems. Ignore
 * rules come from each property's own callbacks, the PropertiesToIgnore set and the
 * IsPropertyIgnoredFunc callback, and the set applies only when comparing. The non-generic
 * IObjectComparer members cast to TObj, which lets ObjectPropertyComparer chain nested comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;

namespace TeldeZa.Contracts.Implementation
{
    public abstract class ObjectComparer<TObj> : IObjectComparer
    {
        /// <summary>
        /// Registered comparers in registration order, which is also the order in which property
        /// values and differences are produced.
        /// </summary>
        private readonly List<IPropertyComparer<TObj>> properties = new List<IPropertyComparer<TObj>>();
        public HashSet<string> PropertiesToIgnore { get; } = new HashSet<string>();
        private IsPropertyIgnoredFunc IsPropertyIgnoredFunc;

        /// <summary>
        /// Provider creation and RegisterProperties are virtual calls made here, before the derived
        /// constructor body runs, so their overrides must not rely on fields that body sets;
        /// passing registerProperties false defers registration.
        /// </summary>
        public ObjectComparer(IValueConvertersProvider convertersProvider, IComparisonContext context, bool registerProperties = true)
        {
            Context = context;
            ConvertersProvider = convertersProvider;
            MatchingMethodsProvider = CreateMatchingMethodsProvider();

            if (registerProperties)
                RegisterProperties();
        }

        /// <summary>
        /// Because the list is cleared first, an override that calls the base before registering
        /// can run again without duplicating entries.
        /// </summary>
        public virtual void RegisterProperties()
        {
            this.properties.Clear();
        }

        public IComparisonContext Context { get; }
        protected IValueConvertersProvider ConvertersProvider { get; }
        public IMatchingMethodsProvider MatchingMethodsProvider { get; }

        protected abstract IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> GetMatchingMethods();

        protected abstract string GetDisplayText(TObj obj);
        protected abstract string GetName(TObj obj);
        protected abstract string GetHandle(TObj obj);
        protected abstract string GetKind(TObj obj);

        protected virtual bool DoAddPropertiesForRemoved()
        {
            return false;
        }

        protected IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> ConcatMatchingMethods(IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> enum1, 
            params MatchingMethodsProvider<TObj>.MatchingMethod[] enum2)
        {
            return enum1.Concat(enum2);
        }

        private IMatchingMethodsProvider CreateMatchingMethodsProvider()
        {
            // A null sequence leaves arr null; the provider is built only when IsNullOrEmpty
            // reports false, and otherwise MatchingMethodsProvider stays null.
            MatchingMethodsProvider<TObj>.MatchingMethod[] arr = GetMatchingMethods()?.ToArray();
            if (!arr.IsNullOrEmpty())
                return new MatchingMethodsProvider<TObj>(arr);
            return null;
        }

        /// <summary>
        /// Replaces the whole set rather than adding to it; the names are matched against each
        /// property comparer's Name, and only during CompareProperties.
        /// </summary>
        public void SetPropertiesToIgnore(IEnumerable<string> properties)
        {
            PropertiesToIgnore.Clear();
            PropertiesToIgnore.AddRange(properties);
        }

        public IsPropertyIgnoredFunc GetIsPropertyIgnoredCallback()
        {
            return IsPropertyIgnoredFunc;
        }

        public void SetIsPropertyIgnoredCallback(IsPropertyIgnoredFunc callback)
        {
            IsPropertyIgnoredFunc = callback;
        }

        /// <summary>
        /// Appends the comparer as it is and always returns true.
        /// </summary>
        protected bool RegisterProperty<TValue>(IPropertyComparer<TObj> propertyComparer)
        {
            properties.Add(propertyComparer);

            return true;
        }

        /// <summary>
        /// Adapts a one-argument getter to the two-argument form by ignoring the userRepresentation
        /// flag, so the same value is both compared and displayed.
        /// </summary>
        protected bool RegisterProperty<TValue>(string displayText, Func<TObj, TValue> getPropertyValueFunc, IEqualityComparer<TValue> comparer = null,
            IValueConverter<TValue> converter = null, Func<TObj, string> getPropertyMetadataFunc = null, Func<TObj, TObj, bool> getIgnoreInCompareFunc = null,
            Func<TObj, bool> getIgnoreInAddFunc = null)
        {
            return RegisterProperty(displayText, (TObj obj, bool userRepresentation) =>
            {
                return getPropertyValueFunc(obj);
            }, comparer, converter, getPropertyMetadataFunc, getIgnoreInCompareFunc, getIgnoreInAddFunc);
        }

        protected bool RegisterProperty<TValue>(string displayText, GetPropertyValueFunc<TObj, TValue> getPropertyValueFunc, IEqualityComparer<TValue> comparer = null,
            IValueConverter<TValue> converter = null, Func<TObj, string> getPropertyMetadataFunc = null, Func<TObj, TObj, bool> getIgnoreInCompareFunc = null,
            Func<TObj, bool> getIgnoreInAddFunc = null)
        {
            // An explicit converter wins; otherwise the provider's converter for TValue is used,
            // and with no provider it stays null and SimplePropertyComparer falls back to its own
            // formatting.
            if (converter == null)
                converter = ConvertersProvider?.GetConverter<TValue>();

            SimplePropertyComparer<TObj, TValue> propertyComparer = new SimplePropertyComparer<TObj, TValue>(displayText, Context, getPropertyValueFunc,
                comparer, converter, getPropertyMetadataFunc, getIgnoreInCompareFunc, getIgnoreInAddFunc);

            return RegisterProperty<TValue>(propertyComparer);
        }

        /// <summary>
        /// Registers a property whose value is itself an object; getPropertyComparerFunc picks the
        /// nested comparer for each value, and the nested difference is wrapped as a property
        /// difference.
        /// </summary>
        protected bool RegisterProperty<TValue>(string displayText, Func<TObj, TValue> getPropertyValueFunc, Func<TValue, IObjectComparer> getPropertyComparerFunc)
        {
            ObjectPropertyComparer<TObj, TValue> propetyComparer = new ObjectPropertyComparer<TObj, TValue>(displayText, Context, (TObj obj, bool userRepresentation) =>
            {
                return getPropertyValueFunc(obj);
            }, getPropertyComparerFunc);

            return RegisterProperty<TValue>(propetyComparer);
        }

        /// <summary>
        /// Used when listing property values, where only the callback is consulted and
        /// PropertiesToIgnore is not.
        /// </summary>
        private bool GetIsPropertyIgnoredOnAdd(string propName)
        {
            return IsPropertyIgnoredFunc != null && IsPropertyIgnoredFunc(propName);
        }

        private bool GetIsPropertyIgnoredOnCompare(string propName)
        {
            return PropertiesToIgnore.Contains(propName) || (IsPropertyIgnoredFunc != null && IsPropertyIgnoredFunc(propName));
        }

        /// <summary>
        /// Yields name, display string and metadata for each property not excluded; this feeds
        /// added objects and, when DoAddPropertiesForRemoved is true, removed ones.
        /// </summary>
        protected virtual IEnumerable<PropertyValue> GetProperties(TObj obj)
        {
            return properties
                .Where(p => !p.GetIgnoreInAdd(obj) && !GetIsPropertyIgnoredOnAdd(p.Name))
                .Select(p => new PropertyValue(p.Name, null, p.GetPropertyValueAsString(obj), p.GetPropertyMetadata(obj)));
        }

        /// <summary>
        /// Evaluated lazily: each property's Compare runs on enumeration, and the nulls returned
        /// for unchanged properties are filtered out.
        /// </summary>
        protected virtual IEnumerable<PropertyDifference> CompareProperties(TObj obj1, TObj obj2)
        {
            return properties
                .Where(p => !p.GetIgnoreInCompare(obj1, obj2) && !GetIsPropertyIgnoredOnCompare(p.Name))
                .Select(p => p.Compare(obj1, obj2))
                .Where(d => d != null);
        }

        /// <summary>
        /// Returning null means no item-level change, and Compare counts that toward "nothing
        /// changed".
        /// </summary>
        protected virtual CollectionPropertyDifference CompareItems(TObj obj1, TObj obj2)
        {
            return null;
        }

        protected virtual string GetMetadata(TObj obj1, TObj obj2)
        {
            return null;
        }

        protected virtual string GetGroup(TObj obj)
        {
            return null;
        }

        protected virtual ObjectDifference CreateDifference(TObj obj1, TObj obj2, RT_Comparison.Interfaces.TCMP_ChangesKind changesKind)
        {
            // Prefers obj1, so an updated object takes its name, handle, group and kind from the
            // base version.
            TObj obj = (obj1 != null) ? obj1 : obj2;
            return new ObjectDifference(GetName(obj), GetDisplayText(obj), GetHandle(obj), GetGroup(obj), GetKind(obj), changesKind);
        }

        /// <summary>
        /// The collection is created only on the first non-null difference, so it stays null when
        /// no item changed, which matches the null contract of CompareItems.
        /// </summary>
        protected void AddCollectionPropertyDifference(ref CollectionPropertyDifference property, ObjectDifference difference, string propertyName)
        {
            if (difference == null) return;

            if (property == null)
                property = new CollectionPropertyDifference(propertyName, null);

            property.AddItem(difference);
        }

        /// <summary>
        /// Example: obj1 null and obj2 set gives Added carrying obj2's property values; both set,
        /// equal in every registered property and with no item difference, gives null.
        /// </summary>
        protected virtual ObjectDifference Compare(TObj obj1, TObj obj2)
        {
            if (obj1 == null && obj2 == null)
                throw new ArgumentNullException("Objects to compare cannot be both null");

            ObjectDifference d;

            if (obj1 == null && obj2 != null)
            {
                d = CreateDifference(obj1, obj2, RT_Comparison.Interfaces.TCMP_ChangesKind.Added);
                d.PropertyValues.AddRange(GetProperties(obj2));

                CollectionPropertyDifference itemsDifferenceAdded = CompareItems(obj1, obj2);
                d.PropertyDifferences.AddIfNotNull(itemsDifferenceAdded);
            }
            else if (obj1 != null && obj2 == null)
            {
                d = CreateDifference(obj1, obj2, RT_Comparison.Interfaces.TCMP_ChangesKind.Removed);

                if(DoAddPropertiesForRemoved())
                    d.PropertyValues.AddRange(GetProperties(obj1));

                CollectionPropertyDifference itemsDifferenceRemoved = CompareItems(obj1, obj2);
                d.PropertyDifferences.AddIfNotNull(itemsDifferenceRemoved);
            }
            else
            {
                // Materialised once so that the emptiness check and AddRange do not run the
                // property comparers twice.
                PropertyDifference[] propertyDifferences = CompareProperties(obj1, obj2).ToArray();
                CollectionPropertyDifference itemsDifference = CompareItems(obj1, obj2);
                if (!propertyDifferences.Any() && itemsDifference == null)
                    return null;

                d = CreateDifference(obj1, obj2, RT_Comparison.Interfaces.TCMP_ChangesKind.Updated);

                d.PropertyDifferences.AddRange(propertyDifferences);
                d.PropertyDifferences.AddIfNotNull(itemsDifference);
            }

            // Both source objects and the metadata computed from the pair are attached to each
            // non-null result.
            if (d != null)
            {
                d.BaseObject = obj1;
                d.TargetObject = obj2;
                d.Metadata = GetMetadata(obj1, obj2);
            }

            return d;
        }

        /// <summary>
        /// The casts throw InvalidCastException when an argument is not a TObj, so objects must be
        /// routed to a comparer of the matching type.
        /// </summary>
        ObjectDifference IObjectComparer.Compare(object obj1, object obj2)
        {
            return Compare((TObj)obj1, (TObj)obj2);
        }

        string IObjectComparer.GetDisplayText(object obj)
        {
            return GetDisplayText((TObj)obj);
        }

        string IObjectComparer.GetName(object obj)
        {
            return GetName((TObj)obj);
        }

        string IObjectComparer.GetHandle(object obj)
        {
            return GetHandle((TObj)obj);
        }

        string IObjectComparer.GetGroup(object obj)
        {
            return GetGroup((TObj)obj);
        }

        string IObjectComparer.GetKind(object obj)
        {
            return GetKind((TObj)obj);
        }

        public override string ToString()
        {
            // Passes default(TObj), so GetKind overrides must return their kind without reading
            // the object.
            return GetKind(default) + " comparer";
        }
    }
}
