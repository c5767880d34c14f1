/*
 * Wraps a feature descriptor so the PCB side can read its id, display name and default and hidden
 * flags through ILayerStackFeatureInfo; the id goes out as text via Helper.ToPCBString and nothing
 * is cached.
 */
using Melnotro.Infrastructure.Features;
using Rt_LayerStackManager.Interfaces;

namespace Melnotro.LayerStackManager.Module.PcbIntegration.Providers.Models
{
    public class PcbLayerStackFeatureInfo : ILayerStackFeatureInfo
    {
        private readonly IFeatureDescriptor featureDescriptor;

        public PcbLayerStackFeatureInfo(IFeatureDescriptor featureDescriptor)
        {
            this.featureDescriptor = featureDescriptor;
        }

        public string GetState_GUID() => Helper.ToPCBString(featureDescriptor.Id);

        public string GetState_Name() => featureDescriptor.DisplayName;

        public bool GetState_IsDefault() => featureDescriptor.IsDefault;

        public bool GetState_IsHidden() => featureDescriptor.IsHidden;
    }
}
