/*
 * Presents one layer's clearance rule as a layer name and a range text. The text is computed once
 * at construction from the smallest and largest Minimum across the rule's by-object-type entries.
 */
using System.Linq;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.Integration.IPP.Pages;
using ConstraintsManager.UI.Helpers;

namespace ConstraintsManager.Module.IPPIntegrations.Adapters
{
    internal class ClearanceByLayerAdapter : IClearanceByLayerEntity
    {
        private readonly ILayerData layerData;
        private readonly IClearanceData ruleData;
        private string value;

        public ClearanceByLayerAdapter(ILayerData layerData, IClearanceData ruleData)
        {
            this.layerData = layerData;
            this.ruleData = ruleData;
            this.Initialize();
        }

        public string GetLayerName()
        {
            return this.layerData.LayerName;
        }

        public string GetValue()
        {
            return this.value;
        }

        private void Initialize()
        {
            // Example: entries with Minimum 5, 8 and 6 give min 5 and max 8, which GetRangeValue
            // formats; later edits to the rule do not change the stored text.
            var min = ruleData.ClearanceByObjectTypeIgnoreHoleScope.Min(item => item.Value.Minimum);
            var max = ruleData.ClearanceByObjectTypeIgnoreHoleScope.Max(item => item.Value.Minimum);

            this.value = RuleFormatterHelper.GetRangeValue(min, max);
        }
    }
}
