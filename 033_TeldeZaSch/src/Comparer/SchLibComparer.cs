/*
 * Compares schematic libraries as documents, adding the AlwaysShowCD and ShowHiddenPins flags to
 * the inherited document properties.
 */
using TeldeZa.Sch.FontManagement;

namespace TeldeZa.Sch.Comparer;

internal class SchLibComparer : SchDocumentComparer<Rt_Schematic.ISch_Lib>
{
    /// <inheritdoc />
    public SchLibComparer(SchComparer schComparer, Contracts.IComparisonContext context) : base(schComparer, context)
    {
    }

    /// <inheritdoc />
    public override void RegisterProperties()
    {
        // Called first so the document-level properties are still registered by the base class.
        base.RegisterProperties();

        RegisterProperty("AlwaysShowCD", obj => obj.GetState_AlwaysShowCD());
        RegisterProperty("ShowHiddenPins", obj => obj.GetState_ShowHiddenPins());
    }
}
