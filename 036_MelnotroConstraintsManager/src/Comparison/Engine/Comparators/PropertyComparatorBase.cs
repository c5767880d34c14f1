/*
 * Holds the reflected property behind a property comparator and exposes its name, which
 * ObjectComparator uses for filtering and differences use for reporting.
 */
using System.Reflection;

namespace Melnotro.ConstraintsManager.Comparison.Engine.Comparators
{
    public abstract class PropertyComparatorBase<TObject> : Comparator<TObject>
    {
        public PropertyComparatorBase(PropertyInfo propertyInfo)
        {
            PropertyInfo = propertyInfo;
        }

        private PropertyInfo PropertyInfo { get; }

        public string PropertyName => PropertyInfo.Name;
    }
}
