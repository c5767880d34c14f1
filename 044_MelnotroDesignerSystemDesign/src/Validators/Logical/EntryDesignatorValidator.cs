/*
 * Rejects an empty entry designator. It also rejects one that equals any designator enumerated by
 * another entry of the same owning container, using the shared default string rules.
 */
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Validators;

namespace Melnotro.Designer.SystemDesign.Validators.Logical;

internal class EntryDesignatorValidator<TEntry> : UniquePropertyValueLogicalValidator<TEntry, string>
    where TEntry : BaseEntry
{
    internal EntryDesignatorValidator(PropertyAccessor<TEntry, string> accessor) : base(accessor)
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

    private bool IsSameDesignator(TEntry entry, string designator)
    {
        return entry.EnumerateDesignators().Any(d => IsSameValues(designator, d));
    }

    /// <summary>
    /// Overrides the inherited lookup entirely without calling base, so only sibling designators
    /// count. An owner that is not an IContainer&lt;TEntry&gt; means no duplicate is reported.
    /// </summary>
    protected override bool FindDuplicates(TEntry obj, string value)
    {
        if (obj.Owner is IContainer<TEntry> owner)
        {
            // ReferenceEquals keeps the entry from matching itself.
            return owner.Items.Any(otherEntry => !ReferenceEquals(otherEntry, obj) && IsSameDesignator(otherEntry, value));
        }

        return false;
    }
}
