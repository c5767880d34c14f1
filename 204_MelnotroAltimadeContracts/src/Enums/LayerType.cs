/*
 * Classifies stack-up layers for ILayerInfoData.Type; the byte base means each value fits in one
 * byte, and Unknown is zero and the default.
 */
namespace Melnotro.Altimade.Contracts.Enums
{
    public enum LayerType : byte
    {
        /// <summary>
        /// Numeric values follow declaration order from zero, so inserting a member shifts every
        /// later value.
        /// </summary>
        Unknown,
        Abstract,
        Physical,
        Dielectric,
        Overlay,
        SolderMask,
        Coverlay,
        PasteMask,
        Mechanical,
        Foil,
        Plane,
        Signal,
        SurfaceFinish,
        Isolation,
        Core,
        Prepreg,
        Plating,
        Adhesive,
        Stiffener,
        Misc,
        Marking,
        PELayer,
        Conductive,
        NonConductive
    }
}
