/*
 * Further qualifies a design change. Undefined, not None, is zero and thus the default; None has
 * the value 4.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    public enum DataChangeSubType
    {
        Undefined,
        StandoffHeightChanged,
        AppearanceShown,
        AppearanceHidden,
        None,
        Blueprint,
        Common,
        Device,
        ExcludeFromBom,
        ExcludeFromDraft,
        FloatInEnclosure,
        Footprint,
        Height,
        Hidden,
        Model3D,
        MountType,
        NewBlueprint,
        PcbPackageType,
        RemovedBlueprint,
        SchFootprint,
        SchPackageType,
        SwappedValueWithDevice,
        Visibility,
    }
}
