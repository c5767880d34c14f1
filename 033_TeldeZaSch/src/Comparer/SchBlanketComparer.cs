/*
 * Compares blanket objects as polygons plus two extra properties, the line style and whether the
 * blanket is collapsed, both registered after the polygon properties.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Comparer;

internal class SchBlanketComparer : SchPolygonComparer<ISch_Blanket>
{
    public SchBlanketComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
    {
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty<TLineStyle>("LineStyle", obj => obj.GetState_LineStyle());
        RegisterProperty<bool>("Collapsed", obj => obj.GetState_Collapsed());
    }
}
