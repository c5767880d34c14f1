using System.Reflection;
using Rt_Schematic;
using SCHInterfaces;

namespace SimModel.Infrastructure;

/// <summary>
/// Late-bound calls into the DocumentViews assembly; every call gives null or Unknown when a method
/// cannot be found.
/// </summary>
public static class DocumentViewsImports
{
    /// <summary>
    /// List of global defined parameters
    /// </summary>
    /// <returns>The List of the global parameter name and value pair.</returns>
    public static List<Tuple<string, string>>? GetGlobalParameterList()
    {
        return GetGlobalParameterListPtr?.Invoke();
    }
    
    /// <summary>
    /// Gets the smoke device type.
    /// </summary>        
    /// <param name="schComponent">Sch component.</param>
    /// <returns>The definition of the provided component for SmokeDeviceType.</returns>
    public static Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils.SmokeDeviceType GetSmokeDeviceType(ISch_Component schComponent)
    {
        // The component is cast to ISchComponent; a failed cast passes null.
        return GetSmokeDeviceTypePtr?.Invoke(schComponent as ISchComponent) ?? Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils.SmokeDeviceType.Unknown;
    }

    /// <summary>
    ///Init smoke model.
    /// </summary>
    /// <param name="schComponent">Sch component.</param>
    /// <param name="deviceType">Device type.</param>
    public static IImplementation? InitSmokeModel(ISch_Component schComponent, Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils.SmokeDeviceType deviceType)
    {
        return InitSmokeModelPtr?.Invoke(schComponent as ISchComponent, deviceType);
    }
    
    /// <summary>
    /// Loaded once from the system folder when the class is first used; if the file is not
    /// present, this stays null and every call gives its empty result.
    /// </summary>
    private static Type? ExportFunctionsType { get; } = LoadExportFunctionsType();

    private static Type? LoadExportFunctionsType()
    {
        try
        {
            return Assembly.LoadFrom(
                $"{DXP.GlobalVars.ClientApi.SpecialFolder_MelnotroSystem()}DocumentViews\\Melnotro.Simulation.Common.DocumentViews.dll")
                .GetType("Melnotro.Simulation.Common.DocumentViews.ExportFunctions");
        }
        catch (System.IO.FileNotFoundException)
        {
            return null;
        }
    }
    
    private delegate List<Tuple<string, string>> GetGlobalParameterListDelegate();
    
    /// <summary>
    /// Each delegate is bound once to the static export with a matching signature.
    /// </summary>
    private static GetGlobalParameterListDelegate? GetGlobalParameterListPtr { get; } = 
        (GetGlobalParameterListDelegate?)ExportFunctionsType?.GetMethod("GetGlobalParameterList")
        ?.CreateDelegate(typeof(GetGlobalParameterListDelegate));
    
    private delegate Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils.SmokeDeviceType GetSmokeDeviceTypeDelegate(ISchComponent schComponent);
    
    private static GetSmokeDeviceTypeDelegate? GetSmokeDeviceTypePtr { get; } = 
        (GetSmokeDeviceTypeDelegate?)ExportFunctionsType?.GetMethod("GetSmokeDeviceType")
        ?.CreateDelegate(typeof(GetSmokeDeviceTypeDelegate));
    
    private delegate IImplementation? InitSmokeModelDelegate(ISchComponent? schComponent, Melnotro.Simulation.Common.DocumentViews.Helpers.SmokeUtils.SmokeDeviceType deviceType);
    
    private static InitSmokeModelDelegate? InitSmokeModelPtr { get; } = 
        (InitSmokeModelDelegate?)ExportFunctionsType?.GetMethod("InitSmokeModel")
        ?.CreateDelegate(typeof(InitSmokeModelDelegate));
}
