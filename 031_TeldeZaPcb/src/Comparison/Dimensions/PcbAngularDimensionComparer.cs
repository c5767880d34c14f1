/*
 * Compares angular dimensions by adding radius and sector to the properties that the shared
 * dimension comparer registers.
 */
using RT_PCB;
using TeldeZa.Contracts;
using TeldeZa.Helpers;

namespace TeldeZa.Pcb.Comparison.Dimensions;

internal class PcbAngularDimensionComparer<TObj>(PcbComparer parent, IComparisonContext context) : PcbDimensionComparer<TObj>(parent, context) where TObj : IPCB_AngularDimension
{
    protected override string GetKind(TObj obj) => "AngularDimension";

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // Radius uses the parent's size comparer and converter, and its metadata is the coordinate
        // written as a size string.
        RegisterProperty("Radius", obj => obj.GetState_Radius(), Parent.SizeComparer, Parent.SizeConverter, obj => obj.GetState_Radius().GetSizeStrFromCoord());
        RegisterProperty("Sector", obj => obj.GetState_Sector());
    }
}
