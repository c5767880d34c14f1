/*
 * Adds a sibling check to the unique-value validator for logical objects. A value is a duplicate
 * when another item of the object's owning container has the same property value.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Infrastructure.ObjectPropertyAccession;

namespace Melnotro.Designer.SystemDesign.Validators.Logical;

internal class UniquePropertyValueLogicalValidator<TObject, TProperty> : UniquePropertyValueValidator<TObject, TProperty>
    where TObject : BaseLogicalObject
{
    internal UniquePropertyValueLogicalValidator(PropertyAccessor<TObject, TProperty> accessor) : base(accessor)
    {
    }

    protected override bool FindDuplicates(TObject obj, TProperty value)
    {
        if (base.FindDuplicates(obj, value))
            return true;

        if (obj.Owner is IContainer<TObject> owner)
        {
            // GetValue reads each sibling through the same accessor. An owner that is not an
            // IContainer<TObject> reports no duplicate.
            return owner.Items.Any(i => !ReferenceEquals(i, obj) && IsSameValues(GetValue(i), value));
        }

        return false;
    }
}
