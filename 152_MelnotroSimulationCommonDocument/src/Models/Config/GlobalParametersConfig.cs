/*
 * Moves a list of global parameters between a config string and an AdvancedSettingsModel, stored
 * as indexed pairs ParamName0/ParamValue0, ParamName1/ParamValue1 and so on. SetGlobalParameters
 * picks the direction from the save/load type. Saving strips the old pairs before writing the
 * model's list, so the pairs are numbered from zero without gaps.
 */
using Melnotro.Dxp.Interfaces.SIM.DocumentHandler;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Config;

public static class GlobalParametersConfig
{
    public static void SetGlobalParameters(ref string config, AdvancedSettingsModel model, ParamSaveLoadType saveLoadType)
    {
        // Simulation start and profile load read from the config into the model; every other type
        // writes the model back.
        if (saveLoadType == ParamSaveLoadType.SimulationStart || saveLoadType == ParamSaveLoadType.LoadProfile)
        {
            LoadGlobalParameters(config, model);
            return;
        }
        
        SaveGlobalParameters(ref config, model);
    }

    public static void LoadGlobalParameters(string config, AdvancedSettingsModel model)
    {
        model.GlobalParameters.Clear();
        int i = 0;
        // Reading stops at the first index with no name, so any pair after a gap is not loaded.
        while (Utils.GetParamValue(config, GetParamNameTemplate(i), out string name, replaceDelimiter: true))
        {
            Utils.GetParamValue(config, GetParamValueTemplate(i), out string value, replaceDelimiter: true);
            GlobalParameter param = new() { Name = name, Value = value };
            model.GlobalParameters.Add(param);
            i++;
        }
    }

    private static void SaveGlobalParameters(ref string config, AdvancedSettingsModel model)
    {
        // Removing first drops pairs beyond the new count: five old pairs and two new ones leave
        // no ParamName2 to ParamName4.
        RemoveGlobalParametersFromConfig(ref config);
        AddGlobalParametersToConfig(ref config, model);
    }

    private static void RemoveGlobalParametersFromConfig(ref string config)
    {
        int i = 0;
        while (Utils.RemoveParam(ref config, GetParamNameTemplate(i)))
        {
            Utils.RemoveParam(ref config, GetParamValueTemplate(i));
            i++;
        }
    }

    private static void AddGlobalParametersToConfig(ref string config, AdvancedSettingsModel model)
    {
        for (int i = 0; i < model.GlobalParameters.Count; i++)
        {
            Utils.SetParamValue(ref config, GetParamNameTemplate(i), model.GlobalParameters[i].Name);
            Utils.SetParamValue(ref config, GetParamValueTemplate(i), model.GlobalParameters[i].Value);
        }
    }
    
    private static string GetParamNameTemplate(int index) => $"ParamName{index}";
    private static string GetParamValueTemplate(int index) => $"ParamValue{index}";
}
