/*
 * Names the groups of one GroupKind; the document's AvailableGroupTypes lists these.
 */
using System.Collections.Generic;
using Melnotro.VariantManager.Contracts.DataModel.Enums;

namespace Melnotro.VariantManager.Contracts.DataModel.Objects
{
    public interface IGroupType
    {
        GroupKind Kind { get; }

        string Name { get; }

        IReadOnlyCollection<IGroup> Groups { get; }
    }
}
