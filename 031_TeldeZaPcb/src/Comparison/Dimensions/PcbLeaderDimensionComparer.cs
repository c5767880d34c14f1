/*
 * Extends the dimension comparer for leader dimensions. It keeps every dimension property, reports
 * the kind as "LeaderDimension", and adds the dot flag, dot size and shape.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using PCBInterfaces;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Dimensions;

internal class PcbLeaderDimensionComparer<TObj>(PcbComparer parent, IComparisonContext context)
     : PcbDimensionComparer<TObj>(parent, context) where TObj : IPCB_LeaderDimension
{
    protected override string GetKind(TObj obj) => "LeaderDimension";

    public override void RegisterProperties()
    {
        // The base call registers all the general dimension properties before the leader-specific
        // ones.
        base.RegisterProperties();

        RegisterProperty(PropertyNames.Dot,
            (obj) => obj.GetState_Dot());
        // Unlike the size settings in the base class, dot size passes the parent's size comparer
        // along with the converter.
        RegisterProperty(PropertyNames.DotSize,
            (obj) => obj.GetState_DotSize(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_DotSize()));
        // The leader's shape is displayed with the pad-shape converter.
        RegisterProperty(PropertyNames.Shape,
            (obj) => obj.GetState_Shape(),
            null,
            Parent.PadShapeKindConverter,
            (obj) => obj.GetState_Shape().ToString());
    }
}
