/*
 * Names 42 special drawing materials, numbered 0 to 41 in declaration order and bracketed by First
 * and Last.
 */
namespace RT_PCB
{
    public enum TSpecialMaterials : byte
    {
        smPolygonCutoutOutline,
        smViaPowerPlaneConnection,
        smPadPowerPlaneConnection,
        smComponentReferencePoint,
        smComponentBodyReferencePoint,
        smComponentBodySnapPoint,
        smViaHoleShape2D,
        smTHPadShape,
        smBlindViaShape,
        smViaNetName,
        smPadNetName,
        smTrackNetName,
        smRoomName,
        smComponentJumper,
        smBoardRegionOutline,
        smSplitPlane2DHighlight,
        smDesignViewTitle,
        smTextSpecialString,
        smComment,
        smPullbackTrack,
        smPullbackArc,
        smCounterHoleRing2D,
        /// <summary>
        /// The paste-mask-hidden entries for pad, arc, track, fill, region and text run from 22 to
        /// 27.
        /// </summary>
        smPasteMaskHiddenAt3D_Pad,
        smPasteMaskHiddenAt3D_Arc,
        smPasteMaskHiddenAt3D_Track,
        smPasteMaskHiddenAt3D_Fill,
        smPasteMaskHiddenAt3D_Region,
        smPasteMaskHiddenAt3D_Text,
        smRGBAShowOnlyWithLayer,
        /// <summary>
        /// Compare materials take 29 to 34 as add and delete pairs, in the order diff, head, then
        /// mine.
        /// </summary>
        smCompare_DiffAdd,
        smCompare_DiffDel,
        smCompare_DiffHeadAdd,
        smCompare_DiffHeadDel,
        smCompare_DiffMineAdd,
        smCompare_DiffMineDel,
        /// <summary>
        /// Plain gizmo axes are 35 to 37 and highlighted ones 38 to 40. Each highlight is its axis
        /// plus 3, for example X at 35 and 38.
        /// </summary>
        smGizmoAxisX,
        smGizmoAxisY,
        smGizmoAxisZ,
        smGizmoAxisX_Highlight,
        smGizmoAxisY_Highlight,
        smGizmoAxisZ_Highlight,
        smWirebond,
    }

    public static class TSpecialMaterialsConsts
    {
        public const TSpecialMaterials First = TSpecialMaterials.smPolygonCutoutOutline;
        public const TSpecialMaterials Last = TSpecialMaterials.smWirebond;
    }
}
