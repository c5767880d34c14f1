/*
 * Applies property changes to acute angle rules. Only the kind "RuleAcuteAngle" is accepted, and
 * SetRuleProperty maps each changed property name to a setter on IPCB_AcuteAngle. It returns true
 * only when the shared value helper reports that the value was set.
 */
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using TeldeZa.Helpers;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules
{
    /// <summary>
    /// Applier for changes in Rule Acute Angle objects.
    /// </summary>
    internal class RuleAcuteAngleChangesApplier : BaseRuleChangesApplier
    {
        /// <inheritdoc cref="BaseChangesApplier.BaseChangesApplier(IClient, ILogger?)"/>
        public RuleAcuteAngleChangesApplier(IClient client, ILogger? logger = null) : base(client, logger) { }

        /// <inheritdoc/>
        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "RuleAcuteAngle";
        }

        /// <inheritdoc/>
        public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
        {
            // A rule of any other type is left unchanged and reports false, so the caller sees the
            // property as not applied.
            if (rule is not IPCB_AcuteAngle acuteAngle)
            {
                return false;
            }

            switch (propValue.GetName())
            {
                case "AcuteAngleMinimum":
                    // The parsed double goes through MathHelper.ToDegrees before it is stored as
                    // the minimum angle.
                    if (SetDoubleValue(changes, propValue, (value) => acuteAngle.SetState_Minimum(MathHelper.ToDegrees(value))))
                    {
                        return true;
                    }
                    break;
                case "CheckTracksOnly":
                    if (SetBoolValue(changes, propValue, (value) => acuteAngle.SetState_CheckTracksOnly(value)))
                    {
                        return true;
                    }
                    break;
            }

            // Reached for an unknown property name or when the helper could not set the value.
            return false;
        }
    }
}
