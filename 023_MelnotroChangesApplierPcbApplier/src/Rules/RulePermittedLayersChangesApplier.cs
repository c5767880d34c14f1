/*
 * Applies comparer property differences to rules of kind "RulePermittedLayersRule" for the top and
 * bottom layers. Each boolean difference is turned by the bool helper into a call to EnableLayer.
 * EnableLayer reads the rule's layer set, adds or removes one layer, and writes the set back.
 */
using Melnotro.ChangesApplier.Pcb.Utils;
using TeldeZa.Contracts.Comparer.Props;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers.Rules;

internal class RulePermittedLayersChangesApplier : BaseRuleChangesApplier
{
    public RulePermittedLayersChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
    {
    }
    public override bool IsSupportedObjectKind(string objectKind)
    {
        return objectKind == "RulePermittedLayers";
    }

    /// <summary>
    /// Reads the permitted layer set and either adds the layer or rebuilds the set without it. In
    /// both cases the result is written back through SetState_PermittedLayers, so the change
    /// reaches the rule.
    /// </summary>
    private void EnableLayer(IPCB_PermittedLayersRule rule, TV6_Layer layerV6, bool enabled)
    {
        TV6_LayerSet layerSet = rule.GetState_PermittedLayers();
        if (enabled)
        {
            layerSet.Set(layerV6);
        }
        else
        {
            // Removal rebuilds the set from a list. List.Remove drops the first matching entry and
            // does nothing if the layer is absent. For example, {Top, Bottom} with Top removed
            // becomes a new set holding only Bottom.
            var layerSetList = layerSet.GetValues().ToList();
            layerSetList.Remove(layerV6);
            layerSet = new TV6_LayerSet([..layerSetList]);
        }

        // Writing back after both branches matters: the set read above is only updated locally,
        // and without this call the rule would keep its old layers.
        rule.SetState_PermittedLayers( ref layerSet);
    }

    public override bool SetRuleProperty(ICMP_ObjectDifference changes, IPCB_Rule rule, ICMP_PropertyValue propValue)
    {
        if (rule is not IPCB_PermittedLayersRule permittedLayersRule)
        {
            return false;
        }

        switch (propValue.GetName())
        {
            case "TopLayerPermitted":
                // The layer is fixed by the property name, and the helper's boolean decides
                // between enabling and disabling it. Any other property name returns false.
                if (SetBoolValue(changes, propValue, (value) => EnableLayer(permittedLayersRule, TV6_Layer.eV6_TopLayer, value)))
                {
                    return true;
                }
                break;
            case "BottomLayerPermitted":
                if (SetBoolValue(changes, propValue, (value) => EnableLayer(permittedLayersRule, TV6_Layer.eV6_BottomLayer, value)))
                {
                    return true;
                }
                break;
        }

        return false;
    }
}
