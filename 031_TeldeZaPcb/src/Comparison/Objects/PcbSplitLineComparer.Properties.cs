/*
 * Compares the two endpoints of a split board region line. Each endpoint is rebuilt as a
 * System.Drawing.Point from the state point's x and y, uses the parent's coordinate-point comparer
 * and converter, and has a location string as metadata.
 */
namespace TeldeZa.Pcb.Comparison.Objects;

using System.Drawing;

using TeldeZa.Helpers;

using RT_PCB;

internal partial class PcbSplitLineComparer<TObj>
    where TObj : IPCB_SplitBoardRegionLine
{
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // Each getter calls GetState_FromPoint separately for x and for y.
        RegisterProperty(
            "FromPoint",
            obj => new Point(obj.GetState_FromPoint().x, obj.GetState_FromPoint().y),
            Parent.CoordPointComparer,
            Parent.CoordPointConverter,
            obj => DiffHelper.GetLocationStrFromCoord(obj.GetState_FromPoint().x, obj.GetState_FromPoint().y));

        RegisterProperty(
            "ToPoint",
            obj => new Point(obj.GetState_ToPoint().x, obj.GetState_ToPoint().y),
            Parent.CoordPointComparer,
            Parent.CoordPointConverter,
            obj => DiffHelper.GetLocationStrFromCoord(obj.GetState_ToPoint().x, obj.GetState_ToPoint().y));
    }
}
