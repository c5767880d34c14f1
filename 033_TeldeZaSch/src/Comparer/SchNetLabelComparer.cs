/*
 * Compares net labels with exactly the label properties and matching methods of SchLabelComparer,
 * adding none of its own.
 */
using TeldeZa.Sch.FontManagement;

namespace TeldeZa.Sch.Comparer;

internal class SchNetLabelComparer : SchLabelComparer<Rt_Schematic.ISch_NetLabel>
{
    /// <inheritdoc />
    public SchNetLabelComparer(SchComparer schComparer, Contracts.IComparisonContext context) : base(schComparer, context)
    {
    }

    /// <inheritdoc />
    public override void RegisterProperties()
    {
        base.RegisterProperties();
    }
}
