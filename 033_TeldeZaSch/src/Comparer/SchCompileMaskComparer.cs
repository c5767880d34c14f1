/*
 * Compares compile masks using the rectangle properties plus a Collapsed flag, which is read from
 * the mask's state after the base registration.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Comparer;

internal class SchCompileMaskComparer : SchRectangleComparer<ISch_CompileMask>
{
    public SchCompileMaskComparer(SchComparer schComparer, IComparisonContext context) : base(schComparer, context)
    {
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty<bool>("Collapsed", obj => obj.GetState_Collapsed());
    }
}
