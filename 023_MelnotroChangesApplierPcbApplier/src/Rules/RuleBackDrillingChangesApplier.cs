/*
 * Applies property changes to back-drilling rules of kind "RuleBackDrilling". After checking that
 * the rule implements IPCB_BackDrillingRule, SetRuleProperty dispatches on the property name. The
 * two layer flags go through SetBoolValue, while the stub length, the oversize and both oversize
 * tolerances go through SetCoordValue. Each helper hands its converted value to the matching
 * SetState_ setter. The result is true only when the property name is recognised and its helper
 * reports success.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
    /// <summary>
    /// Applier for changes in Rule Back Drilling objects.
    /// </summary>
    internal class RuleBackDrillingChangesApplier : BaseRuleChangesApplier
    {
        /// <inheritdoc cref="BaseChangesApplier.BaseChangesApplier(IClient, ILogger?)"/>
        public RuleBackDrillingChangesApplier(IClient client, ILogger? logger = null) : base(client, logger) { }

        /// <inheritdoc/>
        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "RuleBackDrilling";
        }

        /// <inheritdoc/>
        public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
        {
            // A rule of any other type is left unchanged and reported as not applied.
            if (rule is not IPCB_BackDrillingRule backDrillRule)
            {
                return false;
            }

            switch (propValue.GetName())
            {
                case "UseTopLayer":
                    // Top and bottom layer use are separate flags, and each is set only by its own
                    // property change.
                    if (SetBoolValue(changes, propValue, (value) => backDrillRule.SetState_UseTopLayer(value)))
                    {
                        return true;
                    }
                    break;
                case "UseBottomLayer":
                    if (SetBoolValue(changes, propValue, (value) => backDrillRule.SetState_UseBottomLayer(value)))
                    {
                        return true;
                    }
                    break;
                case "MaxStubLength":
                    // Lengths and tolerances are stored as the integer coordinate value that
                    // SetCoordValue produces, not as the raw text.
                    if (SetCoordValue(changes, propValue, (value) => backDrillRule.SetState_MaxStubLength(value)))
                    {
                        return true;
                    }
                    break;
                case "BackDrillOverSize":
                    if (SetCoordValue(changes, propValue, (value) => backDrillRule.SetState_BackDrillOverSize(value)))
                    {
                        return true;
                    }
                    break;
                case "BackDrillOverSizePositiveTolerance":
                    if (SetCoordValue(changes, propValue, (value) => backDrillRule.SetState_BackDrillOverSizePositiveTolerance(value)))
                    {
                        return true;
                    }
                    break;
                case "BackDrillOverSizeNegativeTolerance":
                    if (SetCoordValue(changes, propValue, (value) => backDrillRule.SetState_BackDrillOverSizeNegativeTolerance(value)))
                    {
                        return true;
                    }
                    break;
            }

            // Covers both unrecognised property names and values the helpers failed to set; this
            // method writes no log for an unknown name.
            return false;
        }
    }
}
