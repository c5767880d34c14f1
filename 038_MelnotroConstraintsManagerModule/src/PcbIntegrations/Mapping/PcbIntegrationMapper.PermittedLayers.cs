using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.Implementation.Rules;
using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations.Mapping;

public partial class PcbIntegrationMapper
{
    /// <summary>
    /// Writes the permitted layers as PermittedLayersFromPcb reads them: the top and the bottom
    /// layer, each when the data uses it.
    /// </summary>
    private static void PermittedLayersToPcb(PermittedLayersData data, IPCB_Rule constraint, IDataProvider provider)
    {
        var rule = (IPCB_PermittedLayersRule)constraint;
        var layers = new List<TV6_Layer>();
        if (data.UseTopLayer)
        {
            layers.Add(TV6_Layer.eV6_TopLayer);
        }

        if (data.UseBottomLayer)
        {
            layers.Add(TV6_Layer.eV6_BottomLayer);
        }

        var layerSet = new TV6_LayerSet(layers.ToArray());
        rule.SetState_PermittedLayers(ref layerSet);
    }
}
