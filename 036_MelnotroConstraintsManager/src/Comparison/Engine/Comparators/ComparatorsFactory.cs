/*
 * Keeps two type-keyed tables of object comparators: ones registered explicitly and defaults built
 * on demand. GetObjectComparator looks up a registered comparator first, then a default, and
 * otherwise creates and stores a default, so later calls reuse it. ObjectComparator calls
 * CreatePropertyComparator through reflection for each property; that call nests a comparison only
 * when a comparator is registered for the property's type. The non-generic methods mirror the
 * generic ones for callers that only hold a Type at runtime.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Melnotro.ConstraintsManager.Comparison.Interfaces;

namespace Melnotro.ConstraintsManager.Comparison.Engine.Comparators
{
    public class ComparatorsFactory
    {
        /// <summary>
        /// Values are ObjectComparator&lt;T&gt; instances stored as object; the generic finders
        /// cast them back to ObjectComparator&lt;TObject&gt;, so a type must map to a comparator of
        /// that same type.
        /// </summary>
        private readonly Dictionary<Type, object> registeredObjectComparators = new Dictionary<Type, object>();
        private readonly Dictionary<Type, object> defaultObjectComparators = new Dictionary<Type, object>();

        public ComparatorsFactory()
        {
        }

        private ObjectComparator<TObject> FindObjectComparator<TObject>(Dictionary<Type, object> source)
        {
            return source.TryGetValue(typeof(TObject), out var objectComparator) ? (ObjectComparator<TObject>) objectComparator : null;
        }

        private ObjectComparator<TObject> FindRegisteredObjectComparator<TObject>()
        {
            return FindObjectComparator<TObject>(registeredObjectComparators);
        }

        private ObjectComparator<TObject> FindDefaultObjectComparator<TObject>()
        {
            return FindObjectComparator<TObject>(defaultObjectComparators);
        }

        public void RegisterObjectComparator(Type type, object comparator)
        {
            // Dictionary.Add throws ArgumentException when the type is already registered, so each
            // type can be registered only once.
            registeredObjectComparators.Add(type, comparator);
        }

        protected void RegisterDefaultComparator(Type type, object comparator)
        {
            defaultObjectComparators.Add(type, comparator);
        }

        public ObjectComparator<TObject> CreateDefaultObjectComparator<TObject>(IEnumerable<string> properties = null)
        {
            var comparator = new ObjectComparator<TObject>(this, properties);
            // Stores the comparator as the default for TObject; calling this twice for the same
            // type throws, because the stored key already exists.
            RegisterDefaultComparator(typeof(TObject), comparator);
            return comparator;
        }

        public void RegisterObjectComparator<TObject>(ObjectComparator<TObject> comparator)
        {
            RegisterObjectComparator(typeof(TObject), comparator);
        }

        public void RegisterObjectComparator<TObject>()
        {
            RegisterObjectComparator(new ObjectComparator<TObject>(this));
        }

        public ObjectComparator<TObject> GetObjectComparator<TObject>()
        {
            // Example: with nothing stored for Foo, the first call builds and stores a default;
            // the second call then finds it, so no second Add happens.
            return FindRegisteredObjectComparator<TObject>() ?? FindDefaultObjectComparator<TObject>() ?? CreateDefaultObjectComparator<TObject>();
        }

        public IComparator FindObjectComparator(Type type)
        {
            // Registered comparators win over defaults, matching the order in GetObjectComparator;
            // this method never creates a comparator and returns null when none is found.
            if (registeredObjectComparators.TryGetValue(type, out var comparator))
            {
                return (IComparator) comparator;
            }

            if (defaultObjectComparators.TryGetValue(type, out comparator))
            {
                return (IComparator) comparator;
            }

            return null;
        }

        public IComparator CreateDefaultComparator(Type type, IEnumerable<string> properties = null)
        {
            // Calls the generic CreateDefaultObjectComparator with a runtime type through
            // reflection, so the new comparator is also stored as that type's default.
            return (IComparator) GetType().GetMethod(nameof(CreateDefaultObjectComparator)).MakeGenericMethod(type).Invoke(this, new object[] {properties});
        }

        public PropertyComparator<TObject, TProperty> CreatePropertyComparator<TObject, TProperty>(PropertyInfo propertyInfo)
        {
            // Only registered comparators are looked up here, not defaults, so a property whose
            // type has only a default comparator is compared as a plain value.
            var comparator = FindRegisteredObjectComparator<TProperty>();
            if (comparator != null)
            {
                return new ObjectPropertyComparator<TObject, TProperty>(propertyInfo, comparator);
            }

            return new PropertyComparator<TObject, TProperty>(propertyInfo);
        }
    }
}
