#region Using directives
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings;
using Melnotro.Simulation.Common.DocumentViews.Models.Config;
using Melnotro.Simulation.Common.DocumentViews.Models.Profiles;
using Melnotro.Simulation.Common.DocumentViews.ViewModels;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using static Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils;
using RT_Workspace; 
using SCHInterfaces;
#endregion

namespace Melnotro.Simulation.Common.DocumentViews;

public static class ExportFunctions
{
    #region Exported Functions

    /// <summary>
    /// Returns a list of global parameters for the active profile.
    /// </summary>
    public static List<Tuple<string, string>> GetGlobalParameterList()
    {
        // With no active profile the path is null and it is passed on as null.
        var configPath = SimulationProfileManager.ActiveProfile?.Config;

        var vm = new AdvancedSettingsModel();
        GlobalParametersConfig.LoadGlobalParameters(configPath, vm);

        var list = new List<Tuple<string, string>>();

        foreach (var parameter in vm.GlobalParameters)
        {
            list.Add(new Tuple<string, string>(parameter.Name, parameter.Value));
        }

        //get global parameter from NSX sources
        var model = SimulationDashboardViewModel.GetActiveSimulationDashboard()?.Repository;
        var sourceDocument = model?.GetSourceDocument();
        var nsxParameters = ExternalDllsHelper.GetNsxGlobalParameters(sourceDocument);
        foreach (var parameter in nsxParameters)
        {
            list.Add(new Tuple<string, string>(parameter.Name, parameter.Value));
        }

        return list;
    }

    /// <summary>
    /// Returns the launch date of unlocked Transient.
    /// </summary>
    public static string GetUnlockedTransientLaunchDate()
    {
        return SimulationDashboardViewModel.GetActiveSimulationDashboard()?.Repository?.GetUnlockedTransientLaunchDate();
    }

    public static List<Tuple<float, float>> GetProbeDataPoints(string probeName)
    {
        return SimulationDashboardViewModel.GetActiveSimulationDashboard()?.Repository?.GetProbeDataPoints(probeName);
    }

    /// <summary>
    /// Returns 0 for anything that is not a source component, including null and objects that are
    /// not IComponent.
    /// </summary>
    public static double GetSignalFrequency(object component)
    {
        var schComponent = component as IComponent; 

        if (schComponent is not null && ComponentHelper.IsSource(schComponent))
        {
            return ComponentHelper.GetSignalFrequency(schComponent);
        }
        return 0;
    }

    /// <summary>
    /// Initializes a dummy model for the device.
    /// </summary>
    /// <param name="schComponent">The schematic component.</param>
    /// <param name="deviceType">The device type.</param>
    /// <returns>The implementation for the smoke analysis.</returns>
    public static IImplementation InitSmokeModel(ISchComponent schComponent, SmokeDeviceType deviceType)
    {
        var model = SimulationDashboardViewModel.GetActiveSimulationDashboard()?.Repository;
        return model?.InitSmokeModel(schComponent, deviceType); 
    }

    /// <summary>
    /// Gets device type for the device.
    /// </summary>
    /// <returns>The type of the device.</returns>
    public static SmokeDeviceType GetSmokeDeviceType(ISchComponent schComponent)
    {
        var model = SimulationDashboardViewModel.GetActiveSimulationDashboard()?.Repository;

        // With no active dashboard the result is Unknown, not null.
        return model?.GetSmokeDeviceType(schComponent) ?? SmokeDeviceType.Unknown;
    }

    /// <summary>
    /// Gets smoke analysis parameters for the model.
    /// </summary>
    /// <param name="calculateValues">Flag enables computing values for parameters.</param>
    /// <param name="collectNetNames">Flag enables collecting names of the circuit.</param>
    public static SmokeParameterInfo[] GetSmokeParameters(bool calculateValues, bool collectNetNames)
    {
        var model = SimulationDashboardViewModel.GetActiveSimulationDashboard()?.Repository;
        if (model is not null)
        {
            return model.GetSmokeParameters(calculateValues, collectNetNames).ToArray();
        }
        else
        {
            // Gives an empty array, not null, so callers can enumerate without checking.
            return [];
        }
    }

    /// <summary>
    /// Provides the ground net name for the model.
    /// </summary>
    /// <returns>The name or string.Empty.</returns>
    public static string GetGroundNetName()
    {
        var model = SimulationDashboardViewModel.GetActiveSimulationDashboard()?.Repository;
        if (model == null)
            return string.Empty;
        // Builds the model afresh on each call, so the value reflects the current analysis setup
        // step.
        var simulationModel = model.ConstructModel();
        var analysisSettingsModel = model.ConstructAnalysisSettingsModel(simulationModel.AnalysisSetupStep);
        return analysisSettingsModel.SpiceRefNetName.ActualValue;
    }
    #endregion
}
