/*
 * Lists the arrange and align operations as a byte-backed enum numbered in declaration order from
 * 0: eAlign_None is 0, eAlign_MoveToGrid is 17 and eContractVertical, the last of 37 members, is
 * 36. A value outside 0 to 255 cannot be stored.
 */
namespace PcbDlgTypes
{
    /// <summary>
    /// How the PCB editor's arrange and align commands move the selected components.
    /// </summary>
    public enum TArrangerMethod : byte
    {
        eAlign_None,
        eAlign_LeftEdges,
        eAlign_RightEdges,
        eAlign_TopEdges,
        eAlign_BottomEdges,
        eAlign_CenterHorizontal,
        eAlign_CenterVertical,
        eAlign_DistributeHorizontally,
        eAlign_DistributeVertically,
        eAlign_EqualHorizontalSpacing,
        eAlign_EqualVerticalSpacing,
        eAlign_ExpandLeftToRight,
        eAlign_ContractLeftToRight,
        eAlign_ExpandBottomToTop,
        eAlign_ContractBottomToTop,
        eAlign_SpreadHorizontal,
        eAlign_SpreadVertical,
        eAlign_MoveToGrid,
        /// <summary>
        /// Inserting a member above here shifts every later value, so a stored number such as 18
        /// would then name a different operation.
        /// </summary>
        eArrangeOnGrid,
        eSpreadHorizontalComps,
        eSpreadVerticalComps,
        eAlignLeft,
        eAlignRight,
        eAlignTop,
        eAlignBottom,
        eAlignLeftSideBySide,
        eAlignRightSideBySide,
        eAlignTopSideBySide,
        eAlignBottomSideBySide,
        eCentreHoriziontal,
        eCentreVertical,
        eNoneHorizontal,
        eNoneVertical,
        eExpandHorizontal,
        eExpandVertical,
        eContractHorizontal,
        eContractVertical
    }
}
