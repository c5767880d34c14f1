/*
 * Lists the object kinds that clearances are set between, stored in a byte. Values are implicit
 * and follow declared order, from Arc = 0 to Dimension = 57, well inside the byte range. Inserting
 * a member shifts the number of every member after it.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing
{
    public enum ObjectClearanceType : byte
    {
        Arc,
        Track,
        /// <summary>
        /// Only some members carry display names; Arc, Track, Via and every member from Board
        /// onward have none.
        /// </summary>
        [Display(Name = "SMD Pad")]
        SMDPad,
        [Display(Name = "TH Pad")]
        THPad,
        Via,
        Fill,
        Poly,
        Region,
        Text,
        Hole,
        [Display(Name = "Outline Edge")]
        OutlineEdge,
        [Display(Name = "Cavity Edge")]
        CavityEdge,
        [Display(Name = "Cutout Edge")]
        CutoutEdge,
        [Display(Name = "Split Barrier")]
        SplitBarrier,
        [Display(Name = "Split Continuation")]
        SplitContinuation,

        // The object kinds that the comparison service and the board outline validator name.
        Board,
        BoardOutlineClearance,
        ComponentAssembly,
        ComponentConstraint,
        ComponentCourtyard,
        DielObjectType,
        FlexDrilling,
        Panel,
        PanelCutouts,
        PanelHoles,
        PanelText,
        PanelUtility,
        PasteMaskExpansion,
        PlaneEletricalConnect,
        PlaneThermalConnect,
        PolygonConnectEntryForDiffPair,
        PressfitHole,
        SilkScreenOverComponents,

        // The kinds that the views of part 039 name and no kind above stands for.
        All,
        BgaLayout,
        Copper,
        DiffPairsRouting,
        FreeArc,
        FreeFill,
        FreePad,
        FreePolygon,
        FreeTrack,
        HigtSpeedLayout,
        MinimumHoleToHoleClearance,
        MinimumSilkToSilkClearance,
        MinimumSilkToSolderMask,
        MinimumSolderMaskSliver,
        MinimumTestPointAccess,
        Neck,
        Pad,
        StandartLayout,

        // Kinds that 038 reads and this enum lacked.
        BoardArea,
        BoardOutline,
        Component,
        Net,
        CoordMark,
        Coordinate,
        Dimension
    }
}
