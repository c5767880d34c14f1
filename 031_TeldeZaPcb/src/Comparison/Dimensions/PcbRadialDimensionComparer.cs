/*
 * Compares radial dimensions, reporting them as RadialDimension; subclasses such as the diameter
 * comparer reuse its registrations.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Dimensions;

internal class PcbRadialDimensionComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbDimensionComparer<TObj>(parent, context)
    where TObj : IPCB_RadialDimension
{
    protected override string? GetKind(TObj obj) => "RadialDimension";

    public override void RegisterProperties()
    {
        base.RegisterProperties();
        // AngleStep uses the parent's angle comparer and converter, and its display text comes
        // from DiffHelper.GetAngleStrFromDeg.
        RegisterProperty("AngleStep", obj => obj.GetState_AngleStep(), Parent.AngleComparer, Parent.AngleConverter,
            obj => DiffHelper.GetAngleStrFromDeg(obj.GetState_AngleStep()));
    }
}
