/*
 * Compares harness entries as graphical objects, adding name, distance from top, harness type,
 * text style and font.
 */
using TeldeZa.Sch.FontManagement;

namespace TeldeZa.Sch.Comparer;

internal class SchHarnessEntryComparer : SchGraphicalObjectComparer<Rt_Schematic.ISch_HarnessEntry>
{
    /// <inheritdoc />
    public SchHarnessEntryComparer(SchComparer schComparer, Contracts.IComparisonContext context) : base(schComparer, context)
    {
    }

    /// <inheritdoc />
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty("Name", obj => obj.GetState_Name());
        RegisterProperty("DistanceFromTop", obj => obj.GetState_DistanceFromTop());
        RegisterProperty("HarnessType", obj => obj.GetState_HarnessType());
        RegisterProperty("TextStyle", obj => obj.GetState_TextStyle());

        // The font ID is resolved through FontManager to a font object, which FontComparer
        // compares, so entries are judged by font rather than by ID.
        RegisterProperty(
            "Font",
            obj => FontManager.GetFont(obj.GetState_TextFontID()),
            obj => FontComparer);
    }
}
