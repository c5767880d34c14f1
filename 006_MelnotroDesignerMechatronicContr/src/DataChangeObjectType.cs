/*
 * Enumerates the object kinds a design change can target; IDesignChangesPolicy pairs each kind
 * with a DataChangeType to enable or describe detection of that pair. Values are implicit ordinals
 * from zero, so None is the default of an unset field. Inserting a member before the end shifts
 * the number of every later member.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Types of objects that can be changed
    /// </summary>
    public enum DataChangeObjectType
    {
        None,
        Component,
        ComponentType,
        Hole,
        Cutout,
        FreeBody,
        FreeBodyComponentType,
        ComponentVariantFitted,
        ComponentVariantAlt,
        MbaPartPcb,
        MbaPartBody,
        Layer,
        CopperLayerDecal,
        CopperLayerGeometry,
        SplitLine,
        BoardRegion,
        BendingLine,
        BoardArea,
        BoardOrigin,
        Blueprint,
        BoardCut,
        BoardOutline,
        COPPER_LAYER,
        COPPER_PAD,
        ChangeHeightComponent,
        ComponentModel,
        Constraint,
        DECAL,
        DecalLayer,
        Free3DModel,
        Free3DModelType,
        FreeBodyType,
        MaterialAndColor,
        MbConnection,
        McadProperties,
        Model,
        Multiboard,
        Net,
        Pad,
        PrepareBodySnapshot,
        PreparePcbPanelSnapshot,
        Through_Hole,
        WallBendingLine,
        ComponentVariant,
        NonComponentVariant,
        Footprint,
        // Another version's name that part 009 reads.
        Keepout,
    }
}
