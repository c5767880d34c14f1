/*
 * Compares two objects of type T property by property. On first use it builds one property
 * comparator per public instance property, limited to the constructor's name list when one is
 * given, and caches the list. Each compare call can narrow that list further by name and
 * concatenates the differences of the selected comparators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Melnotro.ConstraintsManager.Comparison.Interfaces;

namespace Melnotro.ConstraintsManager.Comparison.Engine.Comparators
{
    public class ObjectComparator<T> : Comparator<T>
    {
        private readonly ComparatorsFactory factory;
        private readonly IEnumerable<string> propertyNames;
        /// <summary>
        /// Stays null until PropertyComparators is first read, then holds the cached list for the
        /// life of this instance.
        /// </summary>
        private List<PropertyComparatorBase<T>> propertyComparators;

        public ObjectComparator(ComparatorsFactory factory, IEnumerable<string> propertyNames = null)
        {
            this.factory = factory;
            this.propertyNames = propertyNames;
        }

        private List<PropertyComparatorBase<T>> PropertyComparators
        {
            get
            {
                if (propertyComparators == null)
                {
                    propertyComparators = new List<PropertyComparatorBase<T>>();
                    var type = typeof(T);
                    foreach (var propertyInfo in type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty))
                    {
                        // A null name list means every property; otherwise a property is kept only
                        // if its name is in the list.
                        if (propertyNames == null || propertyNames.Contains(propertyInfo.Name))
                        {
                            // Closes CreatePropertyComparator over T and this property's type at
                            // runtime, so the factory decides between nested and plain value
                            // comparison.
                            var comparator = factory.GetType().GetMethod(nameof(ComparatorsFactory.CreatePropertyComparator)).MakeGenericMethod(type, propertyInfo.PropertyType).Invoke(factory, new object[] { propertyInfo });
                            propertyComparators.Add((PropertyComparatorBase<T>)comparator);
                        }
                    }
                }

                return propertyComparators;
            }
        }

        public override IEnumerable<IDifference> Compare(T obj1, T obj2, ComparisonPattern pattern = ComparisonPattern.NotEqual, object parent1 = null, object parent2 = null)
        {
            // Passing null names selects every cached property comparator; parents are forwarded
            // but not used further below.
            return Compare(obj1, obj2, (IEnumerable<string>)null, pattern, parent1, parent2);
        }

        public virtual IEnumerable<IDifference> Compare(T obj1, T obj2, string propertyName, ComparisonPattern pattern = ComparisonPattern.NotEqual)
        {
            // Both null and the empty string throw ArgumentNullException.
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentNullException(nameof(propertyName));
            }

            return Compare(obj1, obj2, new[] { propertyName }, pattern);
        }

        public virtual IEnumerable<IDifference> Compare(T obj1, T obj2, IEnumerable<string> propertyNames = null, ComparisonPattern pattern = ComparisonPattern.NotEqual, object parent1 = null, object parent2 = null)
        {
            // This method is not an iterator, so the null check runs at call time; the resulting
            // sequence is lazy.
            if (obj1 == null || obj2 == null)
            {
                throw new ArgumentNullException(GetType().ToString());
            }

            // Example: cached comparators for A and B with names {"A"} run only A's comparator; a
            // name that matches no cached comparator yields nothing.
            return (propertyNames != null ? PropertyComparators.Where(pc => propertyNames.Contains(pc.PropertyName)) : PropertyComparators).SelectMany(comparator => comparator.Compare(obj1, obj2, pattern));
        }
    }
}
