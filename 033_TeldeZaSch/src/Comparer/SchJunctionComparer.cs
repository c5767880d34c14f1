/*
 * Compares junctions as graphical objects, adding only their size.
 */
using TeldeZa.Sch.FontManagement;

namespace TeldeZa.Sch.Comparer;

internal class SchJunctionComparer : SchGraphicalObjectComparer<Rt_Schematic.ISch_Junction>
{
    /// <inheritdoc />
    public SchJunctionComparer(SchComparer schComparer, Contracts.IComparisonContext context) : base(schComparer, context)
    {
    }

    /// <inheritdoc />
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // Registered under the name Size; the value comes straight from GetState_Size with no
        // conversion or custom comparer.
        RegisterProperty("Size", obj => obj.GetState_Size());
    }
}
