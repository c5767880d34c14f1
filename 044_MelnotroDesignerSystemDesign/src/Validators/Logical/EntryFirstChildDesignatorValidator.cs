/*
 * Checks a first-child designator typed on a connection point item against the logical connection
 * entries beside it. The candidate is expanded through the entry's EnumerateDesignators(value).
 * Each result is compared with every designator of every other entry in the owner.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Validators;

namespace Melnotro.Designer.SystemDesign.Validators.Logical;

internal class EntryFirstChildDesignatorValidator<TEntry> : UniquePropertyValueValidator<TEntry, string>
    where TEntry : ConnectionPointDocumentItem
{
    /// <summary>
    /// Used in the exception texts, giving for example "Designator must be unique".
    /// </summary>
    protected override string PropertyName => "Designator";

    internal EntryFirstChildDesignatorValidator(PropertyAccessor<TEntry, string> accessor) : base(accessor)
    {
    }

    protected override bool IsValueEmpty(string value)
    {
        return ValidationServiceInitializerBase.DefaultIsEmptyStringMethod(value);
    }

    protected override bool IsSameValues(string value1, string value2)
    {
        return ValidationServiceInitializerBase.DefaultIsSameStringsMethod(value1, value2);
    }

    private bool IsSameDesignator(ConnectionEntry entry, string designator)
    {
        return entry.EnumerateDesignators().Any(d => IsSameValues(designator, d));
    }

    protected override bool FindDuplicates(TEntry obj, string value)
    {
        var entry = obj.LogicalObject;
        // No logical object, or an owner that is not an IContainer<ConnectionEntry>, means no
        // duplicate is reported.
        if (entry?.Owner is IContainer<ConnectionEntry> owner)
        {
            foreach (var designator in entry.EnumerateDesignators(value))
            {
                // Returns true at the first generated designator that clashes.
                if (owner.Items.Any(otherEntry => !ReferenceEquals(otherEntry, entry) && IsSameDesignator(otherEntry, designator)))
                    return true;
            }
        }

        return false;
    }
}
