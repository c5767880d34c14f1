/*
 * Applies property changes to broken net rules, matched by the object kind "RuleBrokenNets". The
 * only property handled is "CheckBadConnections", a boolean set through SetBoolValue on an
 * IPCB_BrokenNetRule.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
    /// <summary>
    /// Applier for changes in Rule Broken Net objects.
    /// </summary>
    internal class RuleBrokenNetChangesApplier : BaseRuleChangesApplier
    {
        /// <inheritdoc cref="BaseChangesApplier.BaseChangesApplier(IClient, ILogger?)"/>
        public RuleBrokenNetChangesApplier(IClient client, ILogger? logger = null) : base(client, logger) { }

        /// <inheritdoc/>
        public override bool IsSupportedObjectKind(string objectKind)
        {
            // The kind string ends in "Nets"; no other spelling is matched.
            return objectKind == "RuleBrokenNets";
        }

        /// <inheritdoc/>
        public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
        {
            // A rule of any other type returns false without any change.
            if (rule is not IPCB_BrokenNetRule brokenNetRule)
            {
                return false;
            }

            switch (propValue.GetName())
            {
                case "CheckBadConnections":
                    if (SetBoolValue(changes, propValue, (value) => brokenNetRule.SetState_CheckBadConnections(value)))
                    {
                        return true;
                    }
                    break;
            }

            // Any other property name, or a value that SetBoolValue could not set, yields false.
            return false;
        }
    }
}
