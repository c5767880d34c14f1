/*
 * Adds the wirebond rule's own values to the comparison, after the properties that every rule
 * comparer registers. Each registration pairs a name with a getter. The gap, length and bond
 * finger values go through the parent's size converter and carry a size string as metadata. The
 * angle uses the parent's angle comparer and angle converter.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;

namespace TeldeZa.Pcb.Comparison.Rules;

/// <summary>
/// Comparison for a PCB Wirebond Rule.
/// </summary>
/// <typeparam name="TObj">The specific type of the objects to be compared.</typeparam>
internal class PcbRuleWirebondComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbRuleComparer<TObj>(parent, context)
    where TObj : RT_PCB.IPCB_WirebondRule
{
    protected override string GetKind(TObj obj) => "RuleWirebond";

    public override void RegisterProperties()
    {
        // Base rule properties are registered first, so the wirebond properties follow them.
        base.RegisterProperties();
        RegisterProperty("WireToWireGap", obj => obj.GetState_WireToWireGap(),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_WireToWireGap())
        );
        RegisterProperty("MinWireLength", obj => obj.GetState_MinWireLength(),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MinWireLength())
        );
        RegisterProperty("MaxWireLength", obj => obj.GetState_MaxWireLength(),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MaxWireLength())
        );
        RegisterProperty("BondFingerSpace", obj => obj.GetState_BondFingerSpace(),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_BondFingerSpace())
        );
        RegisterProperty("BondFingerMargin", obj => obj.GetState_BondFingerMargin(),
            converter: Parent.SizeConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_BondFingerMargin())
        );
        // Neither a converter nor a metadata function is given here, so RegisterProperty's
        // defaults apply to this value.
        RegisterProperty("BondFingerToWireAlignment", obj => obj.GetState_BondFingerToWireAlignment()
        );
        // Registered under the name WireAngle, although the getter reads the rule's Angle state.
        // Its metadata is formatted from degrees.
        RegisterProperty("WireAngle", obj => obj.GetState_Angle(),
            Parent.AngleComparer,
            Parent.AngleConverter,
            getPropertyMetadataFunc: obj => DiffHelper.GetAngleStrFromDeg(obj.GetState_Angle())
        );
    }
}
