/*
 * Compares any ISch_Label, adding orientation, mirroring, text, URL, font and justification, and
 * lets objects match by location and text besides the base methods.
 */
using TeldeZa.Contracts.Matching;
using TeldeZa.Sch.Converters;
using TeldeZa.Sch.FontManagement;
using Rt_Schematic;

namespace TeldeZa.Sch.Comparer;

internal class SchLabelComparer<TObj> : SchGraphicalObjectComparer<TObj>
    where TObj : ISch_Label
{
    /// <inheritdoc />
    public SchLabelComparer(SchComparer schComparer, Contracts.IComparisonContext context) : base(schComparer, context)
    {
    }

    /// <inheritdoc />
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // The property is named Rotation, but its value is the label's orientation state.
        RegisterProperty("Rotation", obj => obj.GetState_Orientation());
        RegisterProperty("IsMirrored", obj => obj.GetState_IsMirrored());
        RegisterProperty("Text", obj => obj.GetState_Text());
        RegisterProperty("Url", obj => Helper.GetUrl(obj));
        RegisterProperty("Font", obj => FontManager.GetFont(obj.GetState_FontId()), obj => FontComparer);
        RegisterProperty("Justification", obj => obj.GetState_Justification());
    }

    /// <inheritdoc />
    protected override IEnumerable<MatchingMethodsProvider<TObj>.MatchingMethod> GetMatchingMethods()
    {
        // Appends to the base matching methods ones keyed on the location, converted to a string
        // by SchLocationConverter, and on the text.
        return ConcatMatchingMethods(
            base.GetMatchingMethods(),
            obj => SchLocationConverter.ToString(obj.GetState_Location()), obj => obj.GetState_Text());
    }
}
