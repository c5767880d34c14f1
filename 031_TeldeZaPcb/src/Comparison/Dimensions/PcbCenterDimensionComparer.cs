/*
 * Compares center dimensions by adding only the angle to the base dimension properties, using the
 * parent's angle comparer, with a degree string as metadata.
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Dimensions;

internal class PcbCenterDimensionComparer<TObj>(PcbComparer parent, IComparisonContext context) : PcbDimensionComparer<TObj>(parent, context) where TObj : IPCB_CenterDimension
{
    protected override string GetKind(TObj obj) => "CenterDimension";

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty("Angle", obj => obj.GetState_Angle(), Parent.AngleComparer, Parent.AngleConverter, obj => obj.GetState_Angle().GetAngleStrFromDeg());
    }
}
