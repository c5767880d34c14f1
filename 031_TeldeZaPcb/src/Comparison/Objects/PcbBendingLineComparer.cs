/*
 * Registers the properties that are compared between two bending lines: both end points, bend
 * radius and angle, fold index and the board region the line belongs to. Each registration pairs a
 * value extractor with a comparer, converter and display-string function taken from the parent
 * PcbComparer, so coordinates, sizes and angles are formatted the same way as elsewhere. The kind
 * overrides and the handle lookup identify the object, and no name is reported.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using System;
using System.Drawing;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbBendingLineComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbObjectComparer<TObj>(parent, context)
    where TObj : RT_PCB.IPCB_BendingLine
{
    protected override string GetKind(TObj obj) => "BendingLine";
    protected override string GetDisplayKind(TObj obj) => "Bending Line";
    /// <summary>
    /// A bending line reports no name, so GetHandle is what identifies it here.
    /// </summary>
    protected override string GetName(TObj obj) => null;
    protected override string GetHandle(TObj obj) => PcbHandles.GetHandle(obj);

    public override void RegisterProperties()
    {
        // Inherited properties are registered first, so the ones below follow them.
        base.RegisterProperties();

        // The point is built from the x and y of GetState_FromPoint, which is read twice per
        // extraction; the display string comes from the same coordinates.
        RegisterProperty(
            "FromPoint",
            obj => new Point(obj.GetState_FromPoint().x, obj.GetState_FromPoint().y),
            Parent.CoordPointComparer,
            Parent.CoordPointConverter,
            obj => DiffHelper.GetLocationStrFromCoord(obj.GetState_FromPoint().x, obj.GetState_FromPoint().y)
        );
        RegisterProperty(
            "ToPoint",
            obj => new Point(obj.GetState_ToPoint().x, obj.GetState_ToPoint().y),
            Parent.CoordPointComparer,
            Parent.CoordPointConverter,
            obj => DiffHelper.GetLocationStrFromCoord(obj.GetState_ToPoint().x, obj.GetState_ToPoint().y)
        );
        RegisterProperty(
            "BendingRadius",
            obj => obj.GetState_Radius(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Radius())
        );
        RegisterProperty(
            "BendingAngle",
            obj => obj.GetState_Angle(),
            Parent.AngleComparer,
            Parent.AngleConverter,
            obj => DiffHelper.GetAngleStrFromDeg(obj.GetState_Angle())
        );
        // Only an extractor is given, so the fold index is compared through the shorter overload
        // without a comparer or converter.
        RegisterProperty(
            "FoldIndex",
            obj => obj.GetState_FoldIndex()
        );
        // The region is compared by its name and shown by its handle; the null-conditional gives
        // null instead of throwing for a line with no region.
        RegisterProperty(
            "BoardRegion",
            obj => obj.GetState_BoardRegion()?.GetState_Name(),
            null,
            null,
            obj => obj.GetState_BoardRegion() is { } region ? PcbHandles.GetHandle(region, false) : null
        );
    }
}
