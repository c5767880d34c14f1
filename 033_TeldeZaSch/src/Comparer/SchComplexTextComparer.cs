/*
 * Extends the label comparison for complex text with four more properties: autoposition, the
 * horizontal and vertical text anchors, and the hidden flag. Each is read from the object's state
 * getters, and concrete text comparers derive from this class.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Comparer;

internal abstract class SchComplexTextComparer<TObj> : SchLabelComparer<TObj>
    where TObj : ISch_ComplexText
{
    public SchComplexTextComparer(SchComparer schComparer, IComparisonContext context)
        : base(schComparer, context)
    {
    }

    public override void RegisterProperties()
    {
        base.RegisterProperties();

        RegisterProperty<bool>("Autoposition", obj => obj.GetState_Autoposition());
        RegisterProperty<TTextHorzAnchor>("TextHorzAnchor", obj => obj.GetState_TextHorzAnchor());
        RegisterProperty<TTextVertAnchor>("TextVertAnchor", obj => obj.GetState_TextVertAnchor());
        RegisterProperty<bool>("IsHidden", obj => obj.GetState_IsHidden());
    }
}
