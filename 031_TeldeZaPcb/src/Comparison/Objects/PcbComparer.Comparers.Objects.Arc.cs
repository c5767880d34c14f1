/*
 * Compares two arc primitives. It keeps the base primitive checks and opts arcs into the
 * solder-mask, paste-mask and keep-out comparisons, then registers the arc's geometry: line width,
 * center point, start and end angles, and radius.
 */
using System;
using System.Drawing;
using TeldeZa.Helpers;
using RT_PCB;
using RT_PCB.Primitives;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbArcComparer<TObj> : PcbPrimitiveComparer<TObj>
    where TObj : IPCB_Arc
{
    public PcbArcComparer(PcbComparer parent, Contracts.IComparisonContext context)
        : base(parent, context)
    {
    }

    protected override string GetKind(TObj obj) => "Arc";

    /// <summary>
    /// Returning true opts arcs into the mask-expansion and keep-out comparisons that the base
    /// comparer gates behind these members.
    /// </summary>
    protected override bool CompareSolderMaskExpansion => true;

    protected override bool ComparePasteMaskExpansion => true;

    protected override bool CompareIsKeepOut => true;

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty(
            "Width",
            obj => obj.GetState_LineWidth(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => obj.GetState_LineWidth().GetSizeStrFromCoord()
        ); // Width
        // The center is compared as a single Point built from CenterX and CenterY. It is displayed
        // through GetLocationStrFromCoord, which takes the Y coordinate as its argument.
        RegisterProperty(
            "Center",
            obj => new Point(obj.GetState_CenterX(), obj.GetState_CenterY()),
            Parent.CoordPointComparer,
            Parent.CoordPointConverter,
            obj => obj.GetState_CenterX()
                .GetLocationStrFromCoord(obj.GetState_CenterY())
        ); // Center
        // Start and end angles are compared as read, with no normalization, using AngleComparer.
        RegisterProperty(
            "StartAngle",
            obj => obj.GetState_StartAngle(),
            Parent.AngleComparer,
            Parent.AngleConverter,
            obj => obj.GetState_StartAngle().GetAngleStrFromDeg()
        ); // StartAngle
        RegisterProperty(
            "EndAngle",
            obj => obj.GetState_EndAngle(),
            Parent.AngleComparer,
            Parent.AngleConverter,
            obj => obj.GetState_EndAngle().GetAngleStrFromDeg()
        ); // EndAngle
        RegisterProperty(
            "Radius",
            obj => obj.GetState_Radius(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => obj.GetState_Radius().GetSizeStrFromCoord()
        ); // Radius
    }
}
