/*
 * Compares hyperlinks with exactly the label properties and matching methods inherited from
 * SchLabelComparer, registering nothing extra.
 */
using TeldeZa.Sch.FontManagement;

namespace TeldeZa.Sch.Comparer;

internal class SchHyperlinkComparer : SchLabelComparer<Rt_Schematic.ISch_Hyperlink>
{
    /// <inheritdoc />
    public SchHyperlinkComparer(SchComparer schComparer, Contracts.IComparisonContext context) : base(schComparer, context)
    {
    }

    /// <inheritdoc />
    public override void RegisterProperties()
    {
        base.RegisterProperties();
    }
}
