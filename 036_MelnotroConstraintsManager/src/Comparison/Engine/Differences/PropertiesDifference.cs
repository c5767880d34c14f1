/*
 * Records one property whose values differ between two objects, keeping the objects, the property
 * name, both values and the pattern, and builds a readable description from them.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Comparison.Interfaces;
using Melnotro.ConstraintsManager.Helpers;

namespace Melnotro.ConstraintsManager.Comparison.Engine.Differences
{
    public class PropertiesDifference<TObject, TProperty> : Difference, IPropertiesDifference
    {
        public PropertiesDifference(string propertyName, TObject object1, TObject object2, TProperty propertyValue1, TProperty propertyValue2, ComparisonPattern comparisonPattern) : base(comparisonPattern)
        {
            PropertyName = propertyName;
            TypedObject1 = object1;
            TypedObject2 = object2;
            PropertyValue1 = propertyValue1;
            PropertyValue2 = propertyValue2;
        }

        public string PropertyName { get; }

        public TObject TypedObject1 { get; }

        public TObject TypedObject2 { get; }

        public override object Object1 => TypedObject1;

        public override object Object2 => TypedObject2;

        public TProperty PropertyValue1 { get; }

        public TProperty PropertyValue2 { get; }

        /// <summary>
        /// Example: name Width, objects A and B, values 5 and 3 read "The Width of the A (5) is "
        /// plus the pattern's display text plus " the Width of the B (3)"; objects and values
        /// appear through their ToString.
        /// </summary>
        public override string Description => $"The {PropertyName} of the {TypedObject1} ({PropertyValue1}) is {ComparisonPattern.GetDisplayValue()} the {PropertyName} of the {TypedObject2} ({PropertyValue2})";

        /// <summary>
        /// A plain property difference is a leaf and never carries nested differences.
        /// </summary>
        public override IEnumerable<IDifference> InternalDifferences => Enumerable.Empty<IDifference>();
    }
}
