/*
 * Stores each stress derating of the model as a StressDerating_<Device>_<Parameter> parameter in
 * the config string. On load, every parameter is read; on save, those that are empty or equal to
 * their default are removed.
 */
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Config;

public static class StressDeratingsConfig
{
    public static void SetStressDeratings(ref string config, AdvancedSettingsModel model, ParamSaveLoadType saveLoadType)
    {
        foreach (var derating in model.StressDeratings)
        {
            var paramKey = "StressDerating_" + derating.Device + "_" + derating.Parameter;
            // The default check is exact, case-sensitive string equality.
            bool needRemove = string.IsNullOrEmpty(derating.Value) || derating.Value == derating.DefaultValue;
            if (saveLoadType == ParamSaveLoadType.Load || saveLoadType == ParamSaveLoadType.LoadProfile || !needRemove)
            {
                Utils.GetOrSetParam(ref config, paramKey, derating.Value,
                    x => derating.Value = x,
                    saveLoadType);
            }
            else
            {
                Utils.RemoveParam(ref config, paramKey);
            }
        }
    }
}
