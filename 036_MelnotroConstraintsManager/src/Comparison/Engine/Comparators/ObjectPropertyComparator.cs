/*
 * Compares one property whose own type has an object comparator: reads the property value from
 * both objects and runs that comparator on the two values. It reports one
 * ObjectPropertiesDifference that carries any nested differences, and falls back to a plain value
 * comparison when no object comparator is supplied.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Melnotro.ConstraintsManager.Comparison.Engine.Differences;
using Melnotro.ConstraintsManager.Comparison.Interfaces;

namespace Melnotro.ConstraintsManager.Comparison.Engine.Comparators
{
    public class ObjectPropertyComparator<TObject, TProperty> : PropertyComparator<TObject, TProperty>
    {
        private readonly ObjectComparator<TProperty> objectComparator;

        public ObjectPropertyComparator(PropertyInfo propertyInfo, ObjectComparator<TProperty> objectComparator) : base(propertyInfo)
        {
            this.objectComparator = objectComparator;
        }

        public override IEnumerable<IDifference> Compare(TObject obj1, TObject obj2, ComparisonPattern pattern = ComparisonPattern.NotEqual, object parent1 = null, object parent2 = null)
        {
            // The factory constructs this type only with a non-null comparator, but a null one
            // still works here, falling back to the plain value comparison in the base class.
            if (objectComparator != null)
            {
                var value1 = GetValue(obj1);
                var value2 = GetValue(obj2);
                // Because this is an iterator, these checks run only when the caller enumerates
                // the result.
                if (value1 == null && value2 == null)
                {
                    yield break;
                }

                if (value1 == null || value2 == null)
                {
                    // Exactly one side is null: the difference has no nested list, which
                    // ObjectPropertiesDifference turns into an empty sequence.
                    yield return CreateDifference(null);
                    yield break;
                }

                // The same instance on both sides cannot differ, so the nested comparison is
                // skipped.
                if (ReferenceEquals(value1, value2))
                {
                    yield break;
                }

                // The owning objects are passed as parents for the nested comparison.
                var internalDifferences = objectComparator.Compare(value1, value2, pattern, obj1, obj2);
                // Any() enumerates the lazy sequence once; the same sequence is stored in the
                // difference and evaluated again when a consumer reads it.
                if (internalDifferences.Any())
                {
                    yield return CreateDifference(internalDifferences);
                }

                ObjectPropertiesDifference<TObject, TProperty> CreateDifference(IEnumerable<IDifference> internalDifferences)
                {
                    return new ObjectPropertiesDifference<TObject, TProperty>(PropertyName, obj1, obj2, value1, value2, pattern, internalDifferences);
                }
            }
            else
            {
                foreach (var difference in base.Compare(obj1, obj2, pattern, parent1, parent2))
                {
                    yield return difference;
                }
            }
        }
    }
}
