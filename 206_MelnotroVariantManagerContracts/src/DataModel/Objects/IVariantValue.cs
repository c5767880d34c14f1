/*
 * A component view of the part one variant uses, adding its current and original VariationKind,
 * its original footprint, and predefined and dirty flags.
 */
using Melnotro.VariantManager.Contracts.DataModel.Enums;

namespace Melnotro.VariantManager.Contracts.DataModel.Objects
{
    public interface IVariantValue : IComponent, IValueObject
    {
        VariationKind VariationKind { get; }

        VariationKind OriginalVariationKind { get; }

        bool IsPredefined { get; }

        string OriginalFootprintName { get; }

        bool IsDirty { get; }
    }
}
