/*
 * Compares one property of two objects. It reads the property through a compiled getter and asks a
 * value comparator whether the two values differ under the pattern, yielding at most one
 * difference.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Melnotro.ConstraintsManager.Comparison.Engine.Differences;
using Melnotro.ConstraintsManager.Comparison.Interfaces;

namespace Melnotro.ConstraintsManager.Comparison.Engine.Comparators
{
    public class PropertyComparator<TObject, TProperty> : PropertyComparatorBase<TObject>
    {
        /// <summary>
        /// Compiled on first use and cached per instance, so reflection cost is paid once per
        /// property comparator.
        /// </summary>
        private Func<TObject, TProperty> getValue;

        public PropertyComparator(PropertyInfo propertyInfo) : base(propertyInfo)
        {
            // Runs once in the constructor, so the value comparator is fixed for the instance; a
            // derived override runs before the derived constructor body.
            ValueComparator = CreateValueComparator();
        }

        protected TProperty GetValue(TObject obj)
        {
            // A null object reads as default(TProperty), so null versus an object whose property
            // holds the default value counts as equal under NotEqual.
            if (obj == null)
            {
                return default(TProperty);
            }

            if (getValue == null)
            {
                var param = Expression.Parameter(typeof(TObject), "value");
                // Builds the getter by property name on TObject.
                var property = Expression.Property(param, PropertyName);
                getValue = Expression.Lambda<Func<TObject, TProperty>>(property, param).Compile();
            }

            return getValue(obj);
        }

        protected ValueComparator<TProperty> ValueComparator { get; }

        /// <summary>
        /// Subclasses can override this to change how two values are judged.
        /// </summary>
        protected virtual ValueComparator<TProperty> CreateValueComparator()
        {
            return new ValueComparator<TProperty>();
        }

        public override IEnumerable<IDifference> Compare(TObject obj1, TObject obj2, ComparisonPattern pattern = ComparisonPattern.NotEqual, object parent1 = null, object parent2 = null)
        {
            var value1 = GetValue(obj1);
            var value2 = GetValue(obj2);
            // Example: values 5 and 3 with MoreThan differ, so one difference carrying both values
            // and the pattern is yielded.
            if (ValueComparator.IsValuesDiffer(value1, value2, pattern))
            {
                yield return new PropertiesDifference<TObject, TProperty>(PropertyName, obj1, obj2, value1, value2, pattern);
            }
        }
    }
}
