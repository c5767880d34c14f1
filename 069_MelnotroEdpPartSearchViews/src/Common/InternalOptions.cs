/*
 * Reads boolean internal options from the host client's options store and exposes them through
 * IInternalOptions. Each flag is read at most once per instance, on first access through its Lazy.
 * An option that does not exist reads as false. The options manager is fetched again on every use
 * instead of being held.
 */
using System;

using ClientServer = RT_ClientServerInterface;

namespace Melnotro.Edp.PartSearch.Views.Common
{
    public class InternalOptions : Edp.PartSearch.Interfaces.IInternalOptions
    {
        private const string PerformanceMetricsOptionName = "ComponentPartSearch.PerformanceMetrics";
        private const string ShowSimulationModelPreviewOptionName = "MPS.ShowSimulationModelPreview";
        
        /// <summary>
        /// These use Lazy's default thread-safety mode, so concurrent first reads run the getter
        /// only once and every reader sees that one value.
        /// </summary>
        private readonly Lazy<bool> isPerformanceMetricsEnabled;
        private readonly Lazy<bool> showSimulationModelPreview;
        private readonly Lazy<bool> isEDMSQualifiedModelsEnabled;
        
        private static ClientServer.IInternalOptions Manager => DXP.GlobalVars.Client.GetInternalOptions();

        public InternalOptions()
        {
            isPerformanceMetricsEnabled = new Lazy<bool>(GetPerformanceMetricsEnabled);
            showSimulationModelPreview = new Lazy<bool>(GetShowSimulationModelPreview);
            isEDMSQualifiedModelsEnabled = new Lazy<bool>(GetIsEDMSQualifiedModelsEnabled);
        }

        private static bool GetPerformanceMetricsEnabled()
        {
            if (!Manager.OptionExists(PerformanceMetricsOptionName))
            {
                return false;
            }

            return Manager.ReadBoolean(PerformanceMetricsOptionName);
        }

        private static bool GetShowSimulationModelPreview()
        {
            if (!Manager.OptionExists(ShowSimulationModelPreviewOptionName))
            {
                return false;
            }

            return Manager.ReadBoolean(ShowSimulationModelPreviewOptionName);
        }

        private static bool GetIsEDMSQualifiedModelsEnabled()
        {
            // Same rule as the other getters, written as one expression: the && skips ReadBoolean
            // when the option is absent.
            return Manager.OptionExists("EDMS.QualifiedModels") && Manager.ReadBoolean("EDMS.QualifiedModels");
        }

        #region IInternalOptions props
        public bool IsPerformanceMetricsEnabled => isPerformanceMetricsEnabled.Value;
        public bool ShowSimulationModelPreview => showSimulationModelPreview.Value;
        public bool IsEDMSQualifiedModelsEnabled => isEDMSQualifiedModelsEnabled.Value;
        #endregion
    }
}
