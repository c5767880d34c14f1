/*
 * Extends the polygon comparison for polyline-based objects by also comparing their line style,
 * which is registered after all the polygon properties.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Comparer;

internal abstract class SchBasicPolylineComparer<TObj> : SchPolygonComparer<TObj>
    where TObj : ISch_BasicPolyline
{
    public SchBasicPolylineComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
    {
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty<TLineStyle>("LineStyle", obj => obj.GetState_LineStyle());
    }
}
