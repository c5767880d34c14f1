/*
 * Extends a property difference with the differences found inside the two property values when a
 * nested comparison ran.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Comparison.Interfaces;

namespace Melnotro.ConstraintsManager.Comparison.Engine.Differences
{
    public class ObjectPropertiesDifference<TObject, TProperty> : PropertiesDifference<TObject, TProperty>
    {
        private readonly IEnumerable<IDifference> internalDifferences;

        public ObjectPropertiesDifference(string propertyName, TObject object1, TObject object2, TProperty propertyValue1, TProperty propertyValue2, ComparisonPattern comparisonPattern, IEnumerable<IDifference> internalDifferences)
            : base(propertyName, object1, object2, propertyValue1, propertyValue2, comparisonPattern)
        {
            this.internalDifferences = internalDifferences;
        }

        /// <summary>
        /// A null nested list falls back to the base's empty sequence, so readers never get null.
        /// </summary>
        public override IEnumerable<IDifference> InternalDifferences => internalDifferences ?? base.InternalDifferences;
    }
}
