/*
 * Compares datum dimensions under the kind "OrdinateDimension" by adding the angle to the base
 * dimension properties, with the parent's angle comparer and a degree string as metadata.
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Dimensions;

internal class PcbDatumDimensionComparer<TObj>(PcbComparer parent, IComparisonContext context) : PcbDimensionComparer<TObj>(parent, context) where TObj : IPCB_DatumDimension
{
    protected override string GetKind(TObj obj) => "OrdinateDimension";

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty("Angle", obj => obj.GetState_Angle(), Parent.AngleComparer, Parent.AngleConverter, obj => obj.GetState_Angle().GetAngleStrFromDeg());
    }
}
