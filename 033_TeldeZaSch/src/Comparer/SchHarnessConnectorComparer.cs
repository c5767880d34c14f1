/*
 * Compares harness connectors as rectangular groups, adding line width, primary connection
 * position, type visibility and harness type to the inherited properties.
 */
using TeldeZa.Sch.FontManagement;

namespace TeldeZa.Sch.Comparer;

internal class SchHarnessConnectorComparer : SchRectangularGroupComparer<Rt_Schematic.ISch_HarnessConnector>
{
    /// <inheritdoc />
    public SchHarnessConnectorComparer(SchComparer schComparer, Contracts.IComparisonContext context) : base(schComparer, context)
    {
    }

    /// <inheritdoc />
    public override void RegisterProperties()
    {
        // Runs first so the rectangular-group properties stay registered; skipping it would drop
        // them from the comparison.
        base.RegisterProperties();

        RegisterProperty("LineWidth", obj => obj.GetState_LineWidth());
        RegisterProperty("PrimaryConnectionPosition", obj => obj.GetState_PrimaryConnectionPosition());
        RegisterProperty("HideHarnessConnectorType", obj => obj.GetState_HideHarnessConnectorType());
        RegisterProperty("HarnessType", obj => obj.GetState_HarnessType());
    }

    /// <inheritdoc />
    protected override bool AcceptContainedObjectToCompare(Rt_Schematic.ISch_BasicContainer obj)
    {
        // Every contained object is accepted, whatever its kind.
        return true;
    }

}
