/*
 * Keeps the "InteractiveProbeMode" setting of the preparation view model in a config string. When
 * interactive probes are switched off, the key is removed and the model is left unchanged.
 */
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Preparation;

using static Melnotro.Simulation.Common.DocumentViews.Models.Config.Utils;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Config
{
    public static class PreparationConfig
    {
        public static void SetOptions(ref string config, PreparationViewModel model, ParamSaveLoadType saveLoadType)
        {
            if (!Helpers.Utils.InteractiveProbesEnabledOption)
            {
                RemoveParam(ref config, "InteractiveProbeMode");
                return;
            }

            GetOrSetParam(ref config, "InteractiveProbeMode", model.InteractiveProbeMode, x => model.InteractiveProbeMode = x, saveLoadType);
        }
    }
}
