/*
 * Applies comparer property differences to rules of kind "RuleMaxMinWidth" through setters on
 * IPCB_MaxMinWidthConstraint. Flags go through the bool helper and impedance values through the
 * double helper. The three widths go through a width helper that also takes the rule's board and
 * calls back with a layer and a value. The impedance profile is the one case set without any
 * helper.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RuleMaxMinWidthChangesApplier : BaseRuleChangesApplier
{
    public RuleMaxMinWidthChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RuleMaxMinWidth";
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_MaxMinWidthConstraint widthRule)
        {
            return false;
        }

        switch (propValue.GetName())
        {
            // UseImpedanceProfile drives the rule's SetState_ImpedanceDriven flag.
            case "UseImpedanceProfile":
                if (SetBoolValue(changes, propValue, (value) =>
                    {
                        widthRule.SetState_ImpedanceDriven(value);
                    }))
                {
                    return true;
                }
                break;

            // The profile id comes from GetMetadata, not GetValue. With no helper involved, this
            // case returns true whatever that metadata holds.
            case "ImpedanceProfile":
                widthRule.SetState_ImpedanceProfileId(propValue.GetMetadata());
                return true;

            case "MinImpedance":
                if (SetDoubleValue(changes, propValue, (value) =>
                    {
                        widthRule.SetState_MinImpedance(value);
                    }))
                {
                    return true;
                }
                break;

            case "MaxImpedance":
                if (SetDoubleValue(changes, propValue, (value) =>
                    {
                        widthRule.SetState_MaxImpedance(value);
                    }))
                {
                    return true;
                }
                break;

            case "PreferredImpedance":
                // PreferredImpedance maps to the favored-impedance setter, just as PreferredWidth
                // maps to the favored-width setter below.
                if (SetDoubleValue(changes, propValue, (value) =>
                    {
                        widthRule.SetState_FavoredImpedance(value);
                    }))
                {
                    return true;
                }
                break;

            case "MinWidth":
                // Widths are set per layer: the callback receives a layer together with its value.
                // The board is read from the rule on each call and handed to the helper with the
                // callback.
                if (SetWidthValue(changes, propValue, widthRule.GetState_Board(),(layer, value) =>
                    {
                        widthRule.SetState_MinWidth(layer, value);
                    }))
                {
                    return true;
                }
                break;

            case "MaxWidth":
                if (SetWidthValue(changes, propValue, widthRule.GetState_Board(), (layer, value) =>
                    {
                        widthRule.SetState_MaxWidth(layer, value);
                    }))
                {
                    return true;
                }
                break;

            case "PreferredWidth":
                if (SetWidthValue(changes, propValue, widthRule.GetState_Board(), (layer, value) =>
                    {
                        widthRule.SetState_FavoredWidth(layer, value);
                    }))
                {
                    return true;
                }
                break;

            // CheckPhysicallyConnected maps to SetState_CheckConnectedCopper.
            case "CheckPhysicallyConnected":
                if (SetBoolValue(changes, propValue, (value) =>
                    {
                        widthRule.SetState_CheckConnectedCopper(value);
                    }))
                {
                    return true;
                }
                break;
        }

        // Unlisted names and any helper failure end here with false.
        return false;
    }
}
