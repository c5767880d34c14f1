/*
 * Declares a sequential layer pair record and the byte-sized kinds a pair can be given. It also
 * declares a packed record that maps one layer to a mechanical layer kind.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TMechanicalLayerPair
    {
        public Basic.TV7_Layer Layer1;
        public Basic.TV7_Layer Layer2;
    }
    /// <summary>
    /// Pair kinds numbered by position from 0; undefined is 0. New kinds go at the end, with Last.
    /// </summary>
    public enum TMechanicalLayerPairKind : byte
    {
        /// <summary>
        /// Zero means no kind is set, so a default or zeroed value reads as undefined.
        /// </summary>
        mlpUndefined,
        mlpAssembly,
        mlpCoating,
        mlpComponentCenter,
        mlpComponentOutline,
        mlpCourtyard,
        mlpDesignator,
        mlpDimensions,
        mlpGluePoints,
        mlpGoldPlating,
        mlpValue,
        mlp3DBody,
        mlpOverlay,
        mlpSolder,
        mlpPaste,
        mlpTenting,
        mlpCovering,
        mlpPlugging,
        mlpDiePads,
        mlpWirebonding,
        // The component layer pair kinds and 3D pair kinds the board configuration panel (109) reads.
        eComponentLayersPairKindTopOnly,
        eComponentLayersPairKindBottomOnly,
        eComponentLayersPairKindBoard,
        eComponentLayersPairKindMechanical,
        eMechPairKind3DWithMultipleChoice,
        eMechPairKindStepModel,
        eMechanicalLayerPairPlacementOutline,
        eMechanicalLayerPairInsertionOutline,
        eMechanicalLayerPairManufacturing,
    }
    public static class TMechanicalLayerPairKindConsts
    {
        /// <summary>
        /// Spans 0 to 28, which covers all twenty-nine kinds.
        /// </summary>
        public const TMechanicalLayerPairKind First = TMechanicalLayerPairKind.mlpUndefined;
        public const TMechanicalLayerPairKind Last = TMechanicalLayerPairKind.eMechanicalLayerPairManufacturing;
    }

    /// <summary>
    /// Pack = 1 places Kind directly after Layer with no padding, unlike the Pack = 8 pair struct
    /// above.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TMechanicalLayerToKindItem
    {
        public Basic.TV7_Layer Layer;
        /// <summary>
        /// This field is typed TMechanicalLayerKind, a different enum from the pair kinds declared
        /// above.
        /// </summary>
        public TMechanicalLayerKind Kind;
    }

}
