/*
 * Compares linear dimensions, reporting them as LinearDimension and adding an angle property on
 * top of the inherited dimension properties.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Dimensions;

internal class PcbLinearDimensionComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbDimensionComparer<TObj>(parent, context)
    where TObj : IPCB_LinearDimension
{
    protected override string? GetKind(TObj obj) => "LinearDimension";

    public override void RegisterProperties()
    {
        // Runs first so the common dimension properties stay registered alongside Angle.
        base.RegisterProperties();
        RegisterProperty("Angle", obj => obj.GetState_Angle(), Parent.AngleComparer, Parent.AngleConverter,
            obj => DiffHelper.GetAngleStrFromDeg(obj.GetState_Angle()));
    }
}
