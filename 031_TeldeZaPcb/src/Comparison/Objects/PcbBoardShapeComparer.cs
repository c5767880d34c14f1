/*
 * Compares two board outlines, both through board-level properties and through the lines and
 * regions they contain. CompareItems runs three passes: split lines, board regions and bending
 * lines. Each pass builds a dedicated comparer, uses that comparer's matching methods to pair up
 * the child objects of both outlines, and compares each matched pair. Every resulting difference
 * is appended under "Items" to one CollectionPropertyDifference that all three passes share by
 * reference. The registered properties cover the board origin, the X and Y size, the area and a
 * geometry hash.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Differences;
using TeldeZa.Contracts.Matching;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;
using System;
using System.Drawing;

namespace TeldeZa.Pcb.Comparison.Objects;

internal partial class PcbBoardShapeComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbPrimitiveComparer<TObj>(parent, context)
    where TObj : RT_PCB.IPCB_BoardOutline
{
    protected override string GetKind(TObj obj) => "BoardShape";
    protected override string GetDisplayKind(TObj obj) => "Board Shape";

    /// <summary>
    /// Pairs the split lines of both outlines and adds one compared result per pair to the shared
    /// collection.
    /// </summary>
    private void GetSplitLinesDifferences(TObj obj1, TObj obj2, ref CollectionPropertyDifference subDifferences)
    {
        var lineComparer = new PcbSplitLineComparer<RT_PCB.IPCB_SplitBoardRegionLine>(Parent, Context);
        var splitLinesMatcher = new ObjectListsMatcher<RT_PCB.IPCB_SplitBoardRegionLine>(
            lineComparer.MatchingMethodsProvider
        );
        // A missing outline on either side passes null instead of calling EdpHelper on it.
        var splitLinesMatches = splitLinesMatcher.Match(
            obj1 != null ? EdpHelper.GetSplitLines(obj1) : null,
            obj2 != null ? EdpHelper.GetSplitLines(obj2) : null
        );

        // Each matched pair is compared by the same comparer whose matching methods produced the
        // pairing.
        foreach (var matchedLines in splitLinesMatches)
        {
            AddCollectionPropertyDifference(
                ref subDifferences,
                ((IObjectComparer)lineComparer).Compare(matchedLines.Obj1, matchedLines.Obj2),
                "Items"
            );
        }
    }

    /// <summary>
    /// Follows the split-line pass, but uses the bending-line comparer and
    /// EdpHelper.GetBendingLines.
    /// </summary>
    private void GetBendingLinesDifferences(TObj obj1, TObj obj2, ref CollectionPropertyDifference subDifferences)
    {
        var lineComparer = new PcbBendingLineComparer<RT_PCB.IPCB_BendingLine>(Parent, Context);
        var bendingLinesMatcher = new ObjectListsMatcher<RT_PCB.IPCB_BendingLine>(
            lineComparer.MatchingMethodsProvider
        );
        var bendingLinesMatches = bendingLinesMatcher.Match(
            obj1 != null ? EdpHelper.GetBendingLines(obj1) : null,
            obj2 != null ? EdpHelper.GetBendingLines(obj2) : null
        );

        foreach (var matchedLines in bendingLinesMatches)
        {
            AddCollectionPropertyDifference(
                ref subDifferences,
                ((IObjectComparer)lineComparer).Compare(matchedLines.Obj1, matchedLines.Obj2),
                "Items"
            );
        }
    }

    /// <summary>
    /// The collection starts as null and is passed by reference, so the three passes add to one
    /// result in this order: split lines, board regions, bending lines.
    /// </summary>
    protected override CollectionPropertyDifference CompareItems(TObj obj1, TObj obj2)
    {
        CollectionPropertyDifference differences = null;

        GetSplitLinesDifferences(obj1, obj2, ref differences);
        GetBoardRegionDifferences(obj1, obj2, ref differences);
        GetBendingLinesDifferences(obj1, obj2, ref differences);

        return differences;
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // The origin is shown through CoordPointConverterNoOrigin. The extractor dereferences
        // GetState_Board without a check, so the last two delegates test for a missing board, one
        // for the pair and one for a single object.
        RegisterProperty(
            "BoardOrigin",
            obj => new Point(obj.GetState_Board().GetState_XOrigin(), obj.GetState_Board().GetState_YOrigin()),
            Parent.CoordPointComparer,
            Parent.CoordPointConverterNoOrigin,
            obj => DiffHelper.GetLocationStrFromCoord(obj.GetState_Board().GetState_XOrigin(), obj.GetState_Board().GetState_YOrigin()),
            (obj1, obj2) => obj1.GetState_Board() == null || obj2.GetState_Board() == null,
            obj => obj.GetState_Board() == null
        );
        // Width and height come from PcbHelper, use the size comparer, and are formatted as sizes.
        RegisterProperty(
            "SizeX",
            obj => PcbHelper.GetSizeX(obj),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(PcbHelper.GetSizeX(obj))
        );
        RegisterProperty(
            "SizeY",
            obj => PcbHelper.GetSizeY(obj),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(PcbHelper.GetSizeY(obj))
        );
        // Area uses its own comparer and converter rather than the size ones.
        RegisterProperty(
            "Area",
            obj => obj.GetState_AreaSize(),
            Parent.AreaComparer,
            Parent.AreaConverter,
            obj => DiffHelper.GetAreaStrFromCoord(obj.GetState_AreaSize())
        );
        // Compares a hash of the outline geometry; the JSON string is used only for display.
        RegisterProperty(
            "Geometry",
            obj => GeometryHasher.GetGeometryHash(obj),
            null,
            null,
            obj => PcbHelper.GetGeometryJsonString(obj)
        );
    }
}
