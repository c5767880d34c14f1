/*
 * Lists 41 rule scope kinds numbered 0 to 40 in declaration order. Board is 0, so a zeroed kind
 * reads as board, and First and Last bracket the full range for checks.
 */
namespace RT_PCB
{
    public enum TScopeKind : byte
    {
        eScopeKindBoard,
        eScopeKindLayerClass,
        eScopeKindLayer,
        eScopeKindObjectKind,
        eScopeKindFootprint,
        eScopeKindComponentClass,
        eScopeKindComponent,
        eScopeKindNetClass,
        eScopeKindNet,
        eScopeKindFromToClass,
        eScopeKindFromTo,
        eScopeKindPadClass,
        eScopeKindPadSpec,
        eScopeKindViaSpec,
        eScopeKindFootprintPad,
        eScopeKindPad,
        eScopeKindRegion,
        eScopeKindSignalClass,
        eScopeKindLayerStackRegion,
        eScopeKindDiffPair,
        eScopeKindDiffPairClass,
        eScopeKindPackage,
        eScopeKindDrillPair,
        eScopeKindInPolygon,
        eScopeKindPadType,
        eScopeKindWithinRoom,
        /// <summary>
        /// From here to 39, each name joins two scopes with And. Single scopes end at within-room,
        /// 25, so a single kind inserted above would shift every combined value.
        /// </summary>
        eScopeKindNetAndLayer,
        eScopeKindNetAndFootPrint,
        eScopeKindLayerAndDiffPairClass,
        eScopeKindPackageAndComponentClass,
        eScopeKindFootPrintAndLayer,
        eScopeKindNetAndPadType,
        eScopeKindPolygonAndLayer,
        eScopeKindPadClassAndLayer,
        eScopeKindObjectKindAndLayer,
        eScopeKindNetAndDrillPair,
        eScopeKindNetClassAndDrillPair,
        eScopeKindSignalClassAndLayer,
        eScopeKindComponentAndLayer,
        eScopeKindPackageAndLayer,
        /// <summary>
        /// Advanced is 40 and Last. Append new kinds after it and move Last, since inserting
        /// earlier renumbers later members.
        /// </summary>
        eScopeKindAdvanced,
    }

    public static class TScopeKindConsts
    {
        public const TScopeKind First = TScopeKind.eScopeKindBoard;
        public const TScopeKind Last = TScopeKind.eScopeKindAdvanced;
    }
}
