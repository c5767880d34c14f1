/*
 * A component as seen across variants: its identity, paths and designators, the placed IComponent
 * and a dirty flag. Two mappings record, per variant, the part value assigned to it and the group
 * option chosen for it.
 */
using System.Collections.Generic;

namespace Melnotro.VariantManager.Contracts.DataModel.Objects
{
    public interface IVariantComponent
    {
        string Identity { get; }

        string UniqueIdPath { get; }

        string PhysicalPath { get; }

        string LogicalDesignator { get; }

        string Name { get; }

        string Designator { get; }

        bool IsDirty { get; }

        IComponent Component { get; }

        IReadOnlyDictionary<IVariant, IVariantValue> VariantToPartMapping { get; }

        IReadOnlyDictionary<IVariant, IOption> VariantToOptionMapping { get; }
    }
}
