/*
 * Compares harness connector types using only the complex-text properties of the base class.
 */
using TeldeZa.Sch.FontManagement;

namespace TeldeZa.Sch.Comparer;

internal class SchHarnessConnectorTypeComparer : SchComplexTextComparer<Rt_Schematic.ISch_HarnessConnectorType>
{
    /// <inheritdoc />
    public SchHarnessConnectorTypeComparer(SchComparer schComparer, Contracts.IComparisonContext context) : base(schComparer, context)
    {
    }

    /// <inheritdoc />
    public override void RegisterProperties()
    {
        // Nothing is added, so the inherited registration is the whole property set.
        base.RegisterProperties();
    }

}
