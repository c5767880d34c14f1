/*
 * Compares any ISch_Line type as a graphical object, adding line width and line style.
 */
using TeldeZa.Sch.FontManagement;

namespace TeldeZa.Sch.Comparer;

internal class SchLineComparer<TObj> : SchGraphicalObjectComparer<TObj>
    where TObj : Rt_Schematic.ISch_Line
{
    /// <inheritdoc />
    public SchLineComparer(SchComparer schComparer, Contracts.IComparisonContext context) : base(schComparer, context)
    {
    }

    /// <inheritdoc />
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // Both values come directly from the line state, with no custom comparer.
        RegisterProperty("LineWidth", obj => obj.GetState_LineWidth());
        RegisterProperty("LineStyle", obj => obj.GetState_LineStyle());
    }
}
